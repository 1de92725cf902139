/*
 * Drags a piece along world x, easing it toward the cursor and limiting it by the z positions of
 * the linked pieces z1 and z2 and by where the drag began. OnMouseDown records the depth, the grab
 * offset and the start position pos. OnMouseDrag moves the piece, clamps it in two blocks in turn
 * and drives the slide sound. OnMouseUp stops the sound and turns the navigation agent back on.
 * PlaySound and isDragg limit sound starts to one per four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MouseDraggX3 : MonoBehaviour
{
    public AgentMove navAgent;
    public GameObject z1;
    public GameObject z2;
   
    /// <summary>
    /// Position at mouse down; the first clamp block picks its range from pos.x rather than the
    /// current x.
    /// </summary>
    private Vector3 pos;
    private Vector3 screenPoint;
    private Vector3 offset;
    /// <summary>
    /// Every branch overwrites these on each frame; index 0 is the minimum and 1 the maximum.
    /// </summary>
    public float[] clampValue;
    private bool isDragg;
    private void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        offset = transform.position
            - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
            Input.mousePosition.y, screenPoint.z));
        // This value stays fixed for the whole drag, so crossing 2.77 mid-drag does not change
        // which branch is used.
        pos = transform.position;
   }

    private void OnMouseDrag()
    {
        if (LevelManager.insta.isEnter)
        {
            // The agent is only turned off when isEnter holds; OnMouseUp always turns it back on.
            navAgent.agent.enabled = false;
        }


        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x,
            Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        // The target keeps only the cursor's x, and y and z go to 0. Lerping by deltaTime covers
        // that fraction of the remaining gap on each frame.
        curPosition = new Vector3(curPosition.x, 0, 0);
        Vector3 oldPos = transform.position;

        transform.position = Vector3.Lerp(transform.position, curPosition, Time.deltaTime);
        // With z1 above -4.37, a drag that started left of 2.77 stays within 0..2.77 and one that
        // started right of 9.44 stays within 9.44..9.94. A start between 2.77 and 9.44 inclusive
        // matches neither branch, so this clamp is skipped. The two-argument Vector3 also sets z
        // to 0.
        if (z1.transform.position.z > -4.37f)
        {
            if (pos.x < 2.77f)
            {
                clampValue[0] = 0f;
                clampValue[1] = 2.77f;
                transform.position = new Vector3(Mathf.Clamp(transform.position.x, clampValue[0], clampValue[1]), transform.position.y);
                // A change of more than 0.05 starts the sound unless it is already running, an
                // unchanged x pauses it, and smaller changes do nothing.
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
            else if (pos.x > 9.44f)
            {
                clampValue[0] = 9.44f;
                clampValue[1] = 9.94f;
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
        else
        {
            clampValue[0] = 0f;
            clampValue[1] = 9.94f;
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
        // This block applies after the first, so x ends inside both ranges. For a drag started at
        // 1 with z1 at 0 and z2 at 1, x is held to 0..2.77 and then raised to at least 4.46,
        // ending at 4.46.
        if (z2.transform.position.z > 0)
        {
            clampValue[0] = 4.46f;
            clampValue[1] = 9.94f;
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
            clampValue[0] = 0f;
            clampValue[1] = 9.94f;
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
        // Resets the flag that the coroutine, now cut short, would otherwise have cleared.
        StopAllCoroutines();
        isDragg = false;
        SoundFX.sound.StopSound();


        navAgent.agent.enabled = true;
    }
    /// <summary>
    /// Marks the sound as active, plays clip 0 and clears the mark four seconds later.
    /// StartCoroutine runs this up to the wait immediately, so later checks in the same frame
    /// already see the flag.
    /// </summary>
    IEnumerator PlaySound()
    {
        isDragg = true;
        SoundFX.sound.PlaySound(0);

        yield return new WaitForSeconds(4f);

        isDragg = false;
    }
}
