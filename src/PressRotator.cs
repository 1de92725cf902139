/*
 * Turns a dial by dragging the pointer around its screen position, and moves movableObj up or down
 * its local y by the turn direction, but only while ButtonPressPuzzle.instance.isPress is set.
 * OnMouseDown stores the starting angle and rotation. OnMouseDrag rotates the dial and compares
 * the new z Euler angle with the previous frame's. OnMouseUp stops the clip that PlaySound starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PressRotator : MonoBehaviour
{
    public GameObject movableObj;

    /// <summary>
    /// clampValue[0] is the floor and clampValue[1] the ceiling for movableObj's local y, each
    /// tested on the position before a step.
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

        // A z change of more than 2 degrees since the last frame starts one clip; isDragg blocks
        // another start until PlaySound's 0.13 s wait ends.
        if (transform.eulerAngles.z > tempRot.eulerAngles.z + 2 || transform.eulerAngles.z < tempRot.eulerAngles.z - 2)
        {
            if(!isDragg)
            StartCoroutine(PlaySound());
        }

        // eulerAngles.z lies in 0 to 360, so a step from 355 to 2 would read as a fall; this flag
        // marks it as rising instead.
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

        // The reverse wrap, say 3 to 357, would otherwise read as rising; this flag blocks the
        // raising branch and selects lowering.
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

        // Rising z, or a wrap from above 350 to below 5, raises the object; the next branch lowers
        // it.
        if ((tempRot.eulerAngles.z < transform.localRotation.eulerAngles.z && !anticlockwise) || clockwise)
        {
            Debug.Log("Clockwise");
            if (movableObj.transform.localPosition.y < clampValue[1])
            {
                Vector3 temp = movableObj.transform.localPosition;
                // The target is the dial's whole z angle times heightValue, and Lerp with t = 0.05
                // * deltaTime covers only a sliver of that gap, e.g. 0.001 of it at 0.02 s per
                // frame.
                temp.y += (rot.eulerAngles.z * heightValue);

                if(ButtonPressPuzzle.instance.isPress)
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

                if (ButtonPressPuzzle.instance.isPress)
                {
                    movableObj.transform.localPosition = Vector3.Lerp(movableObj.transform.localPosition, temp, (0.05f) * Time.deltaTime);
                }
            }
        }
    }

    void OnMouseUp()
    {
        source.Stop();
        // Stopping PlaySound before its wait ends would leave isDragg set, so it is cleared here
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
