/*
 * Drags a piece along world z, easing it toward the cursor and limiting z by the x positions of
 * the linked pieces x1, x2 and x3 and by the z where the drag began. OnMouseDown records the
 * depth, the offset and the start position pos. OnMouseDrag moves the piece and then applies four
 * clamp blocks in order, each followed by the same sound check. OnMouseUp stops the sound and
 * turns the navigation agent back on. The last two blocks only clamp when x2 sits left of -2.8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MouseDraggZ2 : MonoBehaviour
{
    public AgentMove navAgent;
    public GameObject x1;
    public GameObject x2;
    public GameObject x3;
    /// <summary>
    /// Start position of the drag. The x2 blocks branch on pos.z, so leaving the starting band
    /// mid-drag does not change the range.
    /// </summary>
    private Vector3 pos;
    private Vector3 screenPoint;
    private Vector3 offset;
    /// <summary>
    /// Every block overwrites these; index 0 is the minimum and 1 the maximum.
    /// </summary>
    public float[] clampValue;
    private bool isDragg;
    private void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        offset = transform.position
            - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
            Input.mousePosition.y, screenPoint.z));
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

        // The target keeps only the cursor's z, so x and y are eased toward 0 as well.
        curPosition = new Vector3(0, 0, curPosition.z);
        Vector3 oldPos = transform.position;
        // Moves the deltaTime fraction of the gap each frame; for example, a gap of 4 at a
        // deltaTime of 0.025 moves 0.1.
        transform.position = Vector3.Lerp(transform.position, curPosition, Time.deltaTime);
        // The blocks run in sequence and each clamps the previous result, so z ends in their
        // overlap. With x1 at 0 and x3 at 0, a z of -3 is kept by -4.37..0 and then raised to 0 by
        // 0..4.4.
        if (x1.transform.position.x < 4.4f)
        {
            clampValue[0] = -4.37f;
            clampValue[1] = 0f;
            transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Clamp(transform.position.z, clampValue[0], clampValue[1]));
            // A change of more than 0.05 starts the sound if it is idle, no change pauses it, and
            // smaller changes leave it alone. StartCoroutine runs PlaySound to its wait at once,
            // so later blocks in this frame already see isDragg set.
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
            clampValue[0] = -4.37f;
            clampValue[1] = 4.4f;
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
        // With x3 left of 2.18, z is kept at 0 or above; otherwise the full -4.37..4.4 span
        // applies.
        if (x3.transform.position.x < 2.18f)
        {
            clampValue[0] = 0f;
            clampValue[1] = 4.4f;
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
            clampValue[0] = -4.37f;
            clampValue[1] = 4.4f;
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
        // A drag begun below -2.19 with x2 left of -2.8 is kept within -4.34..-2.19, and one begun
        // elsewhere gets the full span. When x2 is at -2.8 or to its right, neither branch runs,
        // so this block does no clamp and no sound check.
        if (x2.transform.position.x < -2.8f && pos.z < -2.19f)
        {
            clampValue[0] = -4.34f;
            clampValue[1] = -2.19f;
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
        else if (x2.transform.position.x < -2.8f)
        {
            clampValue[0] = -4.37f;
            clampValue[1] = 4.4f;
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
        // Both limits are 4.4, so a drag begun above 4.35 with x2 left of -2.8 pins z at 4.4. A
        // drag begun below -2.19 takes the else branch here, and the -4.34..-2.19 limit set by the
        // earlier block still holds.
        if (x2.transform.position.x < -2.8f && pos.z > 4.35f)
        {
            clampValue[0] = 4.4f;
            clampValue[1] = 4.4f;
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
        else if (x2.transform.position.x < -2.8f)
        {
            clampValue[0] = -4.37f;
            clampValue[1] = 4.4f;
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
        // This stops the running wait, so the flag is cleared here.
        StopAllCoroutines();
        isDragg = false;
        SoundFX.sound.StopSound();

        navAgent.agent.enabled = true;
    }
    /// <summary>
    /// Sets the flag, plays clip 0, and clears the flag after four seconds so continued movement
    /// can start the sound again.
    /// </summary>
    IEnumerator PlaySound()
    {
        isDragg = true;
        SoundFX.sound.PlaySound(0);

        yield return new WaitForSeconds(4f);

        isDragg = false;
    }
}
