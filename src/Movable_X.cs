/*
 * Drags a piece sideways along world x, easing it toward the cursor within limits set in the
 * Inspector and playing a slide sound while it moves. The mouse-down offset keeps the grab point
 * under the cursor. Releasing the mouse stops the sound and turns back on the navigation agent,
 * which a drag turns off when isEnter holds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Movable_X : MonoBehaviour
{
    public AgentMove navAgent;
    private Vector3 screenPoint;
    private Vector3 offset;
    /// <summary>
    /// Needs at least two entries: index 0 is the lowest x and 1 the highest.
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

        // Only cursor x is followed; y and z stay where the piece is.
        curPosition = new Vector3(curPosition.x, transform.position.y, transform.position.z);
        Vector3 oldPos = transform.position;
        // Moves the deltaTime fraction of the remaining gap on this frame.
        transform.position = Vector3.Lerp(transform.position, curPosition, Time.deltaTime); 

        transform.position = new Vector3(Mathf.Clamp(transform.position.x, clampValue[0], clampValue[1]), transform.position.y, transform.position.z);
        // A change of more than 0.05 starts the sound at most once per four-second window. An x
        // left unchanged, for example one pinned at a limit, pauses it.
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
    private void OnMouseUp()
    {
        StopAllCoroutines();
        isDragg = false;
        SoundFX.sound.StopSound();

        navAgent.agent.enabled = true;
    }
    /// <summary>
    /// StartCoroutine sets the flag synchronously as it runs up to the wait, and the flag is
    /// cleared after four seconds.
    /// </summary>
    IEnumerator PlaySound()
    {
        isDragg = true;
        SoundFX.sound.PlaySound(0);

        yield return new WaitForSeconds(4f);

        isDragg = false;
    }
}
