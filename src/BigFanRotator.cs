/*
 * Lets the player turn this object by dragging the pointer around its screen position. While it
 * turns, movableObj slides along its local z, upward on clockwise turns and downward on
 * anticlockwise ones, within clampValue[0] and clampValue[1]. A short sound plays when the angle
 * changes by more than 2 degrees in a frame. During a drag the agent is disabled if
 * LevelManager.insta.isEnter is set, and releasing always re-enables it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BigFanRotator : MonoBehaviour {
    public AgentMove navAgent;
    public GameObject movableObj;
    float startAngle;
    Quaternion originalRotation;
    Quaternion rot;
    int counter;
    public float[] clampValue;
    bool clockwise;
    bool anticlockwise;
    public float heightValue;
    bool isDragg;
    AudioSource source;

    private void Start() {
        originalRotation = transform.rotation;
        source = this.gameObject.GetComponent<AudioSource>();
    }

    private void OnMouseDown() {
        Vector3 scrPos = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 dragPoint = Input.mousePosition - scrPos;
        startAngle = Mathf.Atan2(dragPoint.y, dragPoint.x) * Mathf.Rad2Deg;
        // Pointer angle around the wheel's screen centre plus the wheel's facing: the wheel turns
        // about -forward, so grabbing it does not snap it.
        startAngle += Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;
    }

    private void OnMouseDrag() {
        // Auto moveable on
        if (LevelManager.insta.isEnter) {
            navAgent.agent.enabled = false;
        }

        Vector3 scrPos = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 dragPoint = Input.mousePosition - scrPos;
        
        var currentAngle = Mathf.Atan2(dragPoint.y, dragPoint.x) * Mathf.Rad2Deg;
        // The rotation is rebuilt from the press-time rotation and is not added to the current
        // one. For example, if startAngle is 30 and the pointer is now at 60, the object turns 30
        // degrees about -forward from originalRotation.
        rot = originalRotation * Quaternion.AngleAxis(currentAngle - startAngle, -Vector3.forward);
        Quaternion previousRot = transform.rotation;

        transform.rotation = rot;
        
        // isDragg blocks restarts while the 0.13 s coroutine is running.
        if(transform.eulerAngles.z > (previousRot.eulerAngles.z + 2) ||
            transform.eulerAngles.z < (previousRot.eulerAngles.z - 2)) {
            if (!isDragg)
                StartCoroutine(PlaySound());
        }

        // Detecting clockwise
        if (previousRot.eulerAngles.z > 350 && transform.rotation.eulerAngles.z < 5) {
            clockwise = true;
        }
        else {
            clockwise = false;
        }

        // Detecting anticlockwise
        if (previousRot.eulerAngles.z < 5 && transform.rotation.eulerAngles.z > 350) {
            anticlockwise = true;
        }
        else {
            anticlockwise = false;
        }
        
        if ((previousRot.eulerAngles.z < transform.rotation.eulerAngles.z && !anticlockwise) || clockwise) {
            Debug.Log("Clockwise");
            // The limit is checked before the step. The step toward the target is scaled by 0.05 *
            // deltaTime. With z at 90, heightValue at 0.01 and deltaTime at 0.02, the target is
            // 0.9 away and the object moves 0.0009.
            if (movableObj.transform.localPosition.z < clampValue[1]) {
                Vector3 pos = movableObj.transform.localPosition;
                pos.z += (rot.eulerAngles.z * heightValue);
                movableObj.transform.localPosition = Vector3.Lerp(movableObj.transform.localPosition, pos, 0.05f * Time.deltaTime);
            }
        }
        else if (previousRot.eulerAngles.z > transform.rotation.eulerAngles.z || anticlockwise) {
            Debug.Log("CounterClockwise");
            if (movableObj.transform.localPosition.z > clampValue[0]) {
                Vector3 pos = movableObj.transform.localPosition;
                pos.z -= (rot.eulerAngles.z * heightValue);
                movableObj.transform.localPosition = Vector3.Lerp(movableObj.transform.localPosition, pos, 0.05f * Time.deltaTime);
            }
        }
    }

    private void OnMouseUp() {
        // Stopping all coroutines also cancels a pending PlaySound, so isDragg is reset here by
        // hand.
        source.Stop();
        StopAllCoroutines();
        isDragg = false;
        navAgent.agent.enabled = true;
    }

    IEnumerator PlaySound() {
        isDragg = true;
        source.Play();
        yield return new WaitForSeconds(0.13f);
        isDragg = false;
    }
}
