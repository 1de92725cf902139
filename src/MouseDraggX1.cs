/*
 * Lets the player drag this object along world x with the mouse. The position eases toward the
 * pointer and is clamped to ranges chosen from the z positions of z1 and z2. If
 * LevelManager.insta.isEnter is set, the navigation agent is switched off during the drag, and
 * release turns it back on. A drag sound starts on noticeable movement, at most once per 4 s,
 * pauses when the object stops, and stops on release.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class MouseDraggX1 : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public float[] clampValue;
    bool isDragg;
    public AgentMove navAgent;
    public GameObject z1, z2;
    void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(transform.position);

        // The offset keeps the grabbed point under the pointer. It is measured at the object's own
        // screen depth, so the first drag frame does not jump.
        offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }
    void OnMouseDrag()
    {
        if (LevelManager.insta.isEnter)
        {
            // Disabling the agent keeps it from fighting the drag. OnMouseUp re-enables it whether
            // or not it was turned off here.
            navAgent.agent.enabled = false;
        }
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Only x follows the pointer, and y and z are zeroed here. The clamps below also use the
        // two-argument Vector3, so z ends at 0.
        curPosition = new Vector3(curPosition.x, 0, 0);


        Vector3 oldPos = transform.position;
        // Using Time.deltaTime as the factor moves about 1/60 of the remaining gap per frame at 60
        // fps, so the object trails the pointer.
        transform.position = Vector3.Lerp(transform.position, curPosition, Time.deltaTime);

        //Edge Cases//

        if (z1.transform.position.z < 0)
        {
            clampValue[0] = 2.24f;
            clampValue[1] = 5.62f;
            // This first clamp is applied and then refined by the z2 clamp below. Example: with
            // z1.z < 0 and z2.z < -4.4, x is first held to at least 2.24 and then capped at -1.6,
            // so it ends at -1.6.
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, clampValue[0], clampValue[1]), transform.position.y);
            // Moves larger than 0.05 in x start the sound only when no PlaySound run is pending.
            // Exact standstill pauses it, and small moves leave it as it is.
            if (transform.position.x > (oldPos.x + 0.05f) || transform.position.x < (oldPos.x - 0.05f))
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
            clampValue[0] = -2.09f;
            clampValue[1] = 5.62f;
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, clampValue[0], clampValue[1]), transform.position.y);
            if (transform.position.x > (oldPos.x + 0.05f) || transform.position.x < (oldPos.x - 0.05f))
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
        if (z2.transform.position.z < -4.4f)
        {
            clampValue[0] = -2.09f;
            clampValue[1] = -1.6f;
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, clampValue[0], clampValue[1]), transform.position.y);
            if (transform.position.x > (oldPos.x + 0.05f) || transform.position.x < (oldPos.x - 0.05f))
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
            clampValue[0] = -2.09f;
            clampValue[1] = 5.62f;
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, clampValue[0], clampValue[1]), transform.position.y);
            if (transform.position.x > (oldPos.x + 0.05f) || transform.position.x < (oldPos.x - 0.05f))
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
        StopAllCoroutines();
        isDragg = false;
        SoundFX.sound.StopSound();
        // Release stops any pending PlaySound run and clears isDragg, so the next drag can start
        // the sound immediately.
        navAgent.agent.enabled = true;
    }

    IEnumerator PlaySound()
    {
        isDragg = true;
        SoundFX.sound.PlaySound(0);
        // isDragg stays true for 4 s, which limits how often a continuous drag restarts the sound.
        yield return new WaitForSeconds(4);
        isDragg = false;
    }
}
