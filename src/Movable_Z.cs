/*
 * Drags a piece along world z, easing it toward the cursor within limits set in the Inspector and
 * playing a slide sound while it moves. The mouse-down offset keeps the grab point under the
 * cursor. Releasing the mouse stops the sound and turns back on the navigation agent, which a drag
 * turns off when isEnter holds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Movable_Z : MonoBehaviour
{
    public AgentMove navAgent;
    private Vector3 screenPoint;
    private Vector3 offset;
    /// <summary>
    /// Needs at least two entries: index 0 is the lowest z and 1 the highest.
    /// </summary>
    public float[] clampValue;
    private bool isDragg;

    void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        offset = transform.position
            - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
            Input.mousePosition.y, screenPoint.z));
    }

    void OnMouseDrag()
    {
        if (LevelManager.insta.isEnter)
        {
            navAgent.agent.enabled = false;
        }
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x,
            Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        // Only cursor z is followed; x and y stay where the piece is.
        curPosition = new Vector3(transform.position.x, transform.position.y, curPosition.z);
        Vector3 oldPos = transform.position;
        // Uses twice the deltaTime fraction: at a deltaTime of 0.02, the piece covers 4% of the
        // gap per frame.
        transform.position = Vector3.Lerp(transform.position, curPosition, Time.deltaTime*2); 

        transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Clamp(transform.position.z, clampValue[0], clampValue[1]));
        // A change of more than 0.05 starts the sound at most once per four-second window. A z
        // left unchanged, for example one pinned at a limit, pauses it.
        if (transform.position.z > oldPos.z + 0.05f || transform.position.z < oldPos.z - 0.05f)
        {
            if (!isDragg)
            {
                StartCoroutine(PlaySound());
            }
        }
        else if (transform.position.z == oldPos.z)
        {
            SoundFX.sound.PauseSound();
        }
    }
    private void OnMouseUp()
    {
        // This ends the window early, so the flag is reset here.
        StopAllCoroutines();
        isDragg = false;
        SoundFX.sound.StopSound();

        navAgent.agent.enabled = true;
    }
    IEnumerator PlaySound()
    {
        isDragg = true;
        SoundFX.sound.PlaySound(0);

        yield return new WaitForSeconds(4f);

        isDragg = false;
    }
}
