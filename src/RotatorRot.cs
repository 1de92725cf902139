/*
 * Turns this object as the mouse drags around its on-screen position and converts the turning into
 * a change of another object's local Y rotation. OnMouseDown stores the starting cursor angle and
 * rotation. OnMouseDrag rebuilds the rotation from them and compares local Z angles with the
 * previous frame's to pick a direction. OnMouseUp stops the sound and re-enables the navigation
 * agent, and playback is spaced out by a 0.13 second coroutine window.
 */
using System.Collections;
using UnityEngine;


public class RotatorRot : MonoBehaviour
{
    public AgentMove navAgent;
    public GameObject rotateObj;
    /// <summary>
    /// When non-empty, clampValue[0] and clampValue[1] bound the target's local Y angle after each
    /// step, and an empty array turns clamping off.
    /// </summary>
    public float[] clampValue;
    /// <summary>
    /// Lower Y angle at or below which counterclockwise turning stops changing the target.
    /// </summary>
    public float clamp;
    public float heightValue;

    float startAngle;
    Quaternion originalRotation;
    Quaternion rot;
    int counter;
    bool clockwise;
    bool anticlockwise;
    bool isDragg;
    AudioSource source;
    void Start()
    {
        originalRotation = transform.localRotation;
        source = gameObject.GetComponent<AudioSource>();

    }

    void OnMouseDown()
    {


        Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 vec = Input.mousePosition - screenPos;
        startAngle = Mathf.Atan2(vec.y, vec.x) * Mathf.Rad2Deg;
        originalRotation = transform.localRotation;

    }


    void OnMouseDrag()
    {
        if (LevelManager.insta.isEnter)
        {
            navAgent.agent.enabled = false;
        }

        Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 vec = Input.mousePosition - screenPos;
        float targetAngle = Mathf.Atan2(vec.y, vec.x) * Mathf.Rad2Deg;
        rot = originalRotation * Quaternion.AngleAxis(targetAngle - startAngle, -Vector3.forward);

        // Previous angles are taken in local space, matching the local angles read after the
        // update.
        var previous = transform.localEulerAngles;
        transform.localRotation = rot;

        if (transform.localEulerAngles.z > (previous.z + 2) || transform.localEulerAngles.z < (previous.z - 2))
        {
            if (!isDragg)
            {
                StartCoroutine(PlaySound());
            }
        }
        // Catches the wrap from above 350 to below 5, such as 355 to 2, which a plain comparison
        // would read as a decrease.
        if (previous.z > 350f && transform.localEulerAngles.z < 5f)
        {
            clockwise = true;
        }
        else
        {
            clockwise = false;
        }


        if (previous.z < 5f && transform.localEulerAngles.z > 350f)
        {
            anticlockwise = true;

        }
        else
        {
            anticlockwise = false;
        }

        if ((previous.z < transform.localEulerAngles.z && !anticlockwise) || clockwise)
        {
            Debug.Log("Clockwise");
            Vector3 localrotation = rotateObj.transform.localEulerAngles;
            // The offset is proportional to the rotator's absolute local Z: at Z 45 and
            // heightValue 2 the target Y aims 90 degrees further.
            localrotation.y += (transform.localEulerAngles.z * heightValue);
            // Moves a 1 × deltaTime fraction of the way each frame, about a sixtieth at 60 fps;
            // Lerp treats each Euler component as a plain number.
            rotateObj.transform.localEulerAngles = Vector3.Lerp(rotateObj.transform.localEulerAngles,
localrotation, 1 * Time.deltaTime);
            if (clampValue.Length != 0)
            {

                // localEulerAngles reports Y in 0 to 360, so the bounds are compared against that
                // range; for example, -10 reads back as 350.
                rotateObj.transform.localEulerAngles = new Vector3(rotateObj.transform.localEulerAngles.x,
                Mathf.Clamp(rotateObj.transform.localEulerAngles.y, clampValue[0], clampValue[1]),
                rotateObj.transform.localEulerAngles.z);
            }

        }
        else if (previous.z > transform.localEulerAngles.z || anticlockwise)
        {
            Debug.Log("CounterClockwise");
            // Only this branch is gated by clamp, and it is checked against the 0 to 360 Y value,
            // so a Y of 350 passes a clamp of 10.
            if (rotateObj.transform.localEulerAngles.y > clamp)
            {
                Vector3 localrotation = rotateObj.transform.localEulerAngles;
                localrotation.y = localrotation.y - (transform.localEulerAngles.z * heightValue);
                rotateObj.transform.localEulerAngles = Vector3.Lerp(rotateObj.transform.localEulerAngles,
localrotation, 1 * Time.deltaTime);

                if (clampValue.Length != 0)
                {
                    rotateObj.transform.localEulerAngles = new Vector3(rotateObj.transform.localEulerAngles.x,
              Mathf.Clamp(rotateObj.transform.localEulerAngles.y, clampValue[0], clampValue[1]),
              rotateObj.transform.localEulerAngles.z);
                }
            }
        }
    }

    private void OnMouseUp()
    {
        source.Stop();
        StopAllCoroutines();
        isDragg = false;
        // The agent is re-enabled even if dragging never disabled it.
        navAgent.agent.enabled = true;
    }

    /// <summary>
    /// Holds isDragg for 0.13 seconds, so the clip restarts at most once per window.
    /// </summary>
    IEnumerator PlaySound()
    {
        isDragg = true;
        source.Play();
        yield return new WaitForSeconds(0.13f);
        isDragg = false;
    }
}
