/*
 * Turns a dial by dragging the pointer around its screen position, and raises or lowers movableObj
 * on its local y by the turn direction only while ButtonPress.insta.isRotable holds. OnMouseDown
 * records the press angle and rotation. OnMouseDrag applies the swept angle and compares this
 * frame's z Euler angle with the last. OnMouseUp ends the clip started by PlaySound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Puzzle10Rotator : MonoBehaviour
{
    public GameObject movableObj;

    /// <summary>
    /// Entry 0 is the floor and entry 1 the ceiling for movableObj's local y; both are checked
    /// against the position before the step.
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
        Vector3 viewPos = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 direction = Input.mousePosition - viewPos;

        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

        rot = originalRotation * Quaternion.AngleAxis(angle - startAngle, -Vector3.forward);

        Quaternion tempRot = transform.localRotation;



        transform.localRotation = rot;

        // A jump of more than 2 degrees in z since the last frame starts the clip once; isDragg
        // stays set for PlaySound's 0.13 s and blocks restarts.
        if (transform.eulerAngles.z > tempRot.eulerAngles.z + 2 || transform.eulerAngles.z < tempRot.eulerAngles.z - 2)
        {
            if (!isDragg)
                StartCoroutine(PlaySound());
        }

        // Euler z wraps within 0 to 360, so 355 to 2 compares as falling; this flag forces it to
        // count as rising.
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

        // The wrap the other way, such as 3 to 357, is flagged here so the plain comparison cannot
        // treat it as rising.
        if (tempRot.eulerAngles.z < 5)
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

        // Rising z, or a wrap from above 350 to below 5, raises the object; falling z or the
        // reverse wrap lowers it.
        if ((tempRot.eulerAngles.z < transform.localRotation.eulerAngles.z && !anticlockwise) || clockwise)
        {
            Debug.Log("Clockwise");
            if (movableObj.transform.localPosition.y < clampValue[1])
            {
                Vector3 temp = movableObj.transform.localPosition;
                // The offset is the dial's full z angle times heightValue; the Lerp factor 0.05 *
                // deltaTime, about 0.001 at 0.02 s frames, moves only that fraction toward it.
                temp.y += (rot.eulerAngles.z * heightValue);

                if (ButtonPress.insta.isRotable)
                {
                    movableObj.transform.localPosition = Vector3.Lerp(movableObj.transform.localPosition, temp, (0.05f) * Time.deltaTime);
                }

            }
        }
        else if (tempRot.eulerAngles.z > transform.localRotation.eulerAngles.z || anticlockwise)
        {
            Debug.Log("CounterClockwise");

            if (movableObj.transform.localPosition.y > clampValue[0])
            {
                Vector3 temp = movableObj.transform.localPosition;
                temp.y -= (rot.eulerAngles.z * heightValue);

                if (ButtonPress.insta.isRotable)
                {
                    movableObj.transform.localPosition = Vector3.Lerp(movableObj.transform.localPosition, temp, (0.05f) * Time.deltaTime);
                }
            }
        }
    }

    void OnMouseUp()
    {
        source.Stop();
        // Cancelling PlaySound early would skip its reset of isDragg, so the flag is cleared here
        // for the next drag.
        StopAllCoroutines();
        isDragg = false;
    }

    IEnumerator PlaySound()
    {
        isDragg = true;
        source.Play();
        yield return new WaitForSeconds(0.13f);
        isDragg = false;
    }
}
