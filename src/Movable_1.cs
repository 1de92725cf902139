/*
 * Drags a piece up and down with the mouse, easing its y toward the cursor within limits set in
 * the Inspector and playing a slide sound while it moves. OnMouseDown stores the depth and the
 * grab offset, OnMouseDrag moves the piece, clamps it and checks the sound, and OnMouseUp stops
 * the sound and turns the navigation agent back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Movable_1 : MonoBehaviour
{
    public AgentMove navAgent;
    private Vector3 screenPoint;
    private Vector3 offset;
    /// <summary>
    /// Needs at least two entries: index 0 is the lowest y and 1 the highest.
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

        // Only cursor y is followed; x and z stay where the piece is.
        curPosition = new Vector3(transform.position.x, curPosition.y, transform.position.z);
        Vector3 oldPos = transform.position;

        // Each frame covers the deltaTime fraction of the gap, for example 0.02 of a one-unit gap.
        transform.position = Vector3.Lerp(transform.position, curPosition, Time.deltaTime );

        transform.position = new Vector3(transform.position.x, Mathf.Clamp(transform.position.y, clampValue[0], clampValue[1]), transform.position.z);

        // A change of more than 0.05 starts the sound unless PlaySound's four-second window is
        // open. An unchanged y, such as one held at a limit, pauses it.
        if (transform.position.y > oldPos.y + 0.05f || transform.position.y < oldPos.y -0.05f)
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
