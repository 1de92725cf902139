/*
 * Drags a piece along world x with the mouse, easing it toward the cursor and keeping it inside
 * ranges that depend on where the linked pieces z1 and z2 sit along z. OnMouseDown stores the grab
 * depth and offset, and OnMouseDrag runs on each frame of the drag to move the piece, clamp it in
 * two blocks in turn and drive the slide sound. OnMouseUp stops the sound and turns the navigation
 * agent back on. The PlaySound coroutine and the isDragg flag allow at most one sound start per
 * four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MouseDraggX2 : MonoBehaviour
{
    public AgentMove navAgent;
    public GameObject z1;
    public GameObject z2;
    private Vector3 screenPoint;
    private Vector3 offset;
    /// <summary>
    /// The branches below rewrite these limits on every drag frame, so any Inspector values are
    /// replaced; index 0 is the minimum and 1 the maximum.
    /// </summary>
    public float[] clampValue;
   /// <summary>
   /// True while PlaySound's four-second window is running, which blocks further starts.
   /// </summary>
   private bool isDragg;
    private void OnMouseDown()
    {
        // The piece's screen depth is kept so the cursor maps back onto the same plane during the
        // drag.
        screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        offset = transform.position
            - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
            Input.mousePosition.y, screenPoint.z));
    }

    private void OnMouseDrag()
    {
        if (LevelManager.insta.isEnter)
        {
            // The agent is only turned off when the level reports isEnter, but OnMouseUp turns it
            // back on in every case.
            navAgent.agent.enabled = false;
        }


        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x,
            Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        // The target keeps only the cursor's x, and y and z go to 0. Lerping by deltaTime closes
        // that fraction of the gap each frame: with a gap of 2 and a deltaTime of 0.02, the piece
        // moves 0.04.
        curPosition = new Vector3(curPosition.x, 0, 0);
        Vector3 oldPos = transform.position;
        transform.position = Vector3.Lerp(transform.position, curPosition, Time.deltaTime);

        // The two clamp blocks run in turn, so the final x must satisfy both ranges. With z1 at 0
        // and z2 at -3, x is first clamped to -2.8..0 and then to -7.17..-6.61, ending at -6.61.
        // The two-argument Vector3 also sets z to 0.
        if (z1.transform.position.z < -2.2f || z1.transform.position.z > 4.3f)
        {
            clampValue[0] = -7.17f;
            clampValue[1] = 0f;
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, clampValue[0], clampValue[1]), transform.position.y);
            // A change of more than 0.05 starts the sound, an unchanged x pauses it, and smaller
            // changes leave it alone. StartCoroutine runs PlaySound up to its yield immediately,
            // so isDragg is already true when the next block checks it.
            if (transform.position.x > oldPos.x + 0.05f || transform.position.x < oldPos.x - 0.05f)
            {
                if (!isDragg)
                {
                    StartCoroutine(PlaySound());
                }
            }
            else if (transform.position.x == oldPos.x)
            {
                SoundFX.sound.PauseSound();
            }
        }
        else if (z1.transform.position.z > -2.2f || z1.transform.position.z < 4.3f)
        {
            clampValue[0] = -2.8f;
            clampValue[1] = 0f;
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, clampValue[0], clampValue[1]), transform.position.y);
            if (transform.position.x > oldPos.x + 0.05f || transform.position.x < oldPos.x - 0.05f)
            {
                if (!isDragg)
                {
                    StartCoroutine(PlaySound());
                }
            }
            else if (transform.position.x == oldPos.x)
            {
                SoundFX.sound.PauseSound();
            }
        }

        if (z2.transform.position.z < 0 && z2.transform.position.z > -6.6f)
        {
            clampValue[0] = -7.17f;
            clampValue[1] = -6.61f;
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, clampValue[0], clampValue[1]), transform.position.y);
            if (transform.position.x > oldPos.x + 0.05f || transform.position.x < oldPos.x - 0.05f)
            {
                if (!isDragg)
                {
                    StartCoroutine(PlaySound());
                }
            }
            else if (transform.position.x == oldPos.x)
            {
                SoundFX.sound.PauseSound();
            }
        }
        else
        {
            clampValue[0] = -7.17f;
            clampValue[1] = 0f;
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, clampValue[0], clampValue[1]), transform.position.y);
            if (transform.position.x > oldPos.x + 0.05f || transform.position.x < oldPos.x - 0.05f)
            {
                if (!isDragg)
                {
                    StartCoroutine(PlaySound());
                }
            }
            else if (transform.position.x == oldPos.x)
            {
                SoundFX.sound.PauseSound();
            }
        }
    }

    private void OnMouseUp()
    {
        // Stopping the coroutine early skips its own reset, so the flag is cleared here and the
        // next drag can start the sound right away.
        StopAllCoroutines();
        isDragg = false;
        SoundFX.sound.StopSound();

        navAgent.agent.enabled = true;
    }
    /// <summary>
    /// Sets the flag, plays clip 0, and clears the flag after four seconds so a piece that is still
    /// moving can start the sound again.
    /// </summary>
    IEnumerator PlaySound()
    {
        isDragg = true;
        SoundFX.sound.PlaySound(0);

        yield return new WaitForSeconds(4f);

        isDragg = false;
    }
}
