/*
 * Turns a dial by dragging the pointer around its screen position, and moves movableObj along its
 * local y by the turn direction on every drag frame, with no gate flag. While
 * LevelManager.insta.isEnter is set, drags switch off navAgent's agent, and OnMouseUp turns it
 * back on. OnMouseDrag compares the z Euler angle before and after each step, and starts
 * PlaySound's clip; OnMouseUp stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rotator : MonoBehaviour
{
    public AgentMove navAgent;
    public GameObject movableObj;

    /// <summary>
    /// clampValue[0] is the lower and clampValue[1] the upper limit for movableObj's local y,
    /// checked before a step.
    /// </summary>
    public float[] clampValue;
    public float heightValue;

    private float startAngle;
    private Quaternion originalRotation;

    private Quaternion rot;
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
        Vector3 viewPos = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 direction = Input.mousePosition - viewPos;

        // Stores the pointer angle and the dial's rotation at the press, so the drag continues from
        // the dial's present angle.
        startAngle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        originalRotation = transform.localRotation;
    }
    void OnMouseDrag()
    {
        if(LevelManager.insta.isEnter)
        {
            navAgent.agent.enabled = false;
        }

        Vector3 viewPos = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 direction = Input.mousePosition - viewPos;

        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

        rot = originalRotation * Quaternion.AngleAxis(angle - startAngle, -Vector3.forward);

        Quaternion tempRot = transform.localRotation;

        

        transform.localRotation = rot;

        // More than 2 degrees of z change since the last frame starts one clip; isDragg blocks
        // restarts until PlaySound's 0.13 s pass.
        if (transform.eulerAngles.z > tempRot.eulerAngles.z + 2 || transform.eulerAngles.z < tempRot.eulerAngles.z - 2)
        {
            if(!isDragg)
            StartCoroutine(PlaySound());
        }

        // With euler z kept in 0 to 360, 355 to 2 looks like a fall; this flag counts it as
        // rising.
        if (tempRot.eulerAngles.z > 350)
        {
            if (transform.localRotation.eulerAngles.z < 5)
            {
                clockwise = true;
            }
            else
            {
                clockwise = false;
            }
        }
        else
        {
            clockwise = false;
        }

        // A wrap such as 3 to 357 is flagged so it lowers rather than passing the rising test.
        if(tempRot.eulerAngles.z < 5)
        {
            if (transform.localRotation.eulerAngles.z > 350)
            {
                anticlockwise = true;
            }
            else
            {
                anticlockwise = false;
            }
        }
        else
        {
            anticlockwise = false;
        }

        // Rising z, or a wrap from above 350 to below 5, raises the object; the opposite lowers
        // it.
        if ((tempRot.eulerAngles.z < transform.localRotation.eulerAngles.z && !anticlockwise) || clockwise)
        {
            Debug.Log("Clockwise");
            if (movableObj.transform.localPosition.y < clampValue[1])
            {
                Vector3 temp = movableObj.transform.localPosition;
                // The offset is the dial's whole z angle times heightValue; the Lerp factor 0.05 *
                // deltaTime, about 0.001 at 0.02 s frames, moves only that share of the gap.
                temp.y += (rot.eulerAngles.z * heightValue);

                movableObj.transform.localPosition = Vector3.Lerp(movableObj.transform.localPosition, temp, (0.05f) * Time.deltaTime);
           
            }
        }
        else if (tempRot.eulerAngles.z > transform.localRotation.eulerAngles.z || anticlockwise)
        {
            Debug.Log("CounterClockwise");

            if (movableObj.transform.localPosition.y > clampValue[0])
            {
                Vector3 temp = movableObj.transform.localPosition;
                temp.y -= (rot.eulerAngles.z * heightValue);

                movableObj.transform.localPosition = Vector3.Lerp(movableObj.transform.localPosition, temp, (0.05f) * Time.deltaTime);
            }
        }
    }

    void OnMouseUp()
    {
        source.Stop();
        // PlaySound stopped mid-wait leaves isDragg set, so it is reset here.
        StopAllCoroutines();
        isDragg = false;

        // Runs whether or not the drag switched the agent off.
        navAgent.agent.enabled = true;
    }

    IEnumerator PlaySound()
    {
        isDragg = true;
        source.Play();
        yield return new WaitForSeconds(0.13f);
        isDragg = false;
    }
}
