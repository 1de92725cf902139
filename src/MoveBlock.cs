/*
 * Drags a block vertically in steps, working in its parent's local space. The cursor's screen y is
 * mapped back to world space at the block's own screen x and depth, converted to parent space,
 * snapped to a step, then eased toward and clamped. The sound starts on movement, pauses when the
 * block is still and stops on release, and the navigation agent comes back on at mouse up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MoveBlock : MonoBehaviour
{
    public AgentMove navAgent;
    private Vector3 screenPoint;
    private Vector3 offset;
    /// <summary>
    /// Limits on the local y: index 0 is the lowest and 1 the highest.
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

        // Uses the block's own screen x, so horizontal mouse motion is ignored.
        Vector3 curScreenPoint = new Vector3(screenPoint.x,
            Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Snapping, target and limits are all in the parent's units.
        if (transform.parent) curPosition = transform.parent.InverseTransformPoint(curPosition);

        // Snaps the target y to steps of 0.3175: a y of 1.0 gives 3.15 steps, rounded to 3, so
        // 0.9525; x and z stay where the block is.
        Vector3 loc = new Vector3(transform.localPosition.x, (Mathf.Round(curPosition.y / 0.3175f) * 0.3175f), transform.localPosition.z);
        Vector3 oldPos = transform.position;

        // Eases the local position by twice the deltaTime fraction, so the block approaches the
        // snapped step over several frames rather than jumping onto it.
        transform.localPosition = Vector3.Lerp(transform.localPosition, loc, 2 * Time.deltaTime);

        // The sound check below compares world y.
        transform.localPosition = new Vector3(transform.localPosition.x, Mathf.Clamp(transform.localPosition.y, clampValue[0], clampValue[1]), transform.localPosition.z);
        if (transform.position.y > oldPos.y + 0.05f || transform.position.y < oldPos.y - 0.05f)
        {
            if (!isDragg)
            {
                StartCoroutine(PlaySound());
            }
        }
        else if (transform.position.y == oldPos.y)
        {
            SoundFX.sound.PauseSound();
        }
    }
    private void OnMouseUp()
    {
        // This ends PlaySound's four-second window early, so the flag is reset here.
        StopAllCoroutines();
        isDragg = false;
        SoundFX.sound.StopSound();

        navAgent.agent.enabled = true;
    }
    /// <summary>
    /// Sets the flag, plays clip 0, and clears the flag after four seconds.
    /// </summary>
    IEnumerator PlaySound()
    {
        isDragg = true;
        SoundFX.sound.PlaySound(0);

        yield return new WaitForSeconds(4f);

        isDragg = false;
    }
}
