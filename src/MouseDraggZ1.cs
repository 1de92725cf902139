/*
 * Drags a piece along world z, easing it toward the cursor and limiting its z by the x positions
 * of three linked pieces, x1, x2 and x3. OnMouseDown stores the grab depth and offset. OnMouseDrag
 * moves the piece and then applies three clamp blocks in turn, each followed by the same sound
 * check. OnMouseUp stops the sound and turns the navigation agent back on. PlaySound and isDragg
 * limit sound starts to one per four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MouseDraggZ1 : MonoBehaviour
{
    public AgentMove navAgent;
    public GameObject x1;
    public GameObject x2;
    public GameObject x3;
    private Vector3 screenPoint;
    private Vector3 offset;
    /// <summary>
    /// Each clamp block below rewrites these; index 0 is the minimum and 1 the maximum.
    /// </summary>
    public float[] clampValue;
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
            // The agent is only off while isEnter holds; OnMouseUp always turns it back on.
            navAgent.agent.enabled = false;
        }
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x,
            Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        // The target keeps only the cursor's z, so x and y are eased toward 0 as well, while the
        // clamps below act on z alone.
        curPosition = new Vector3(0, 0, curPosition.z);
        Vector3 oldPos = transform.position;

        // Lerping by deltaTime moves that fraction of the gap: a gap of 3 at a deltaTime of 0.02
        // moves 0.06 this frame.
        transform.position = Vector3.Lerp(transform.position, curPosition, Time.deltaTime);
        // With x1 left of -6.61 the piece may range over -8.86..0; otherwise both limits are 0 and
        // z is pinned there.
        if (x1.transform.position.x < -6.61f)
        {
            clampValue[0] = -8.86f;
            clampValue[1] = 0f;
            transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Clamp(transform.position.z, clampValue[0], clampValue[1]));
            // A change of more than 0.05 starts the sound if it is idle, no change at all pauses
            // it, and anything in between leaves it alone.
            if (transform.position.z > oldPos.z + 0.05f || transform.position.z < oldPos.z - 0.05f)
            {
                // StartCoroutine runs PlaySound up to its wait before returning, so isDragg is
                // already true and the later blocks in this frame do not start the sound again.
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
        else
        {
            clampValue[0] = 0f;
            clampValue[1] = 0f;
            transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Clamp(transform.position.z, clampValue[0], clampValue[1]));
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
        // Each block clamps the result of the one before, so z ends where all three ranges
        // overlap. With x1 at -7, x2 at 0 and x3 at 5, a z of -2 passes -8.86..0, stays inside
        // -4.4..0, and is then pushed to -4.4 by -8.86..-4.4.
        if (x2.transform.position.x < -1.5f)
        {
            clampValue[0] = -8.86f;
            clampValue[1] = 0f;
            transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Clamp(transform.position.z, clampValue[0], clampValue[1]));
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
        else
        {
            clampValue[0] = -4.4f;
            clampValue[1] = 0f;
            transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Clamp(transform.position.z, clampValue[0], clampValue[1]));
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
        // Both bounds are strict, so an x3 at exactly 2.75 or 9.41 takes the wider else range.
        if (x3.transform.position.x > 2.75f && x3.transform.position.x < 9.41f)
        {
            clampValue[0] = -8.86f;
            clampValue[1] = -4.4f;
            transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Clamp(transform.position.z, clampValue[0], clampValue[1]));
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
        else
        {
            clampValue[0] = -8.86f;
            clampValue[1] = 0f;
            transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Clamp(transform.position.z, clampValue[0], clampValue[1]));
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

    }

    private void OnMouseUp()
    {
        // This cuts the four-second wait short, so the flag is reset here instead.
        StopAllCoroutines();
        isDragg = false;
        SoundFX.sound.StopSound();

        navAgent.agent.enabled = true;
    }
    IEnumerator PlaySound()
    {
        isDragg = true;
        // Plays clip 0 once per window; the flag is cleared when the four seconds end, allowing
        // another start.
        SoundFX.sound.PlaySound(0);

        yield return new WaitForSeconds(4f);

        isDragg = false;
    }
}
