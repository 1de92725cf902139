/*
 * Lets the mouse turn a handle and makes three linked objects spin about their y axis in response.
 * OnMouseDown records the grab angle. Each OnMouseDrag turns the handle and two wheels to the
 * pointer, compares the z angle before and after to find the direction, and nudges the objects' y
 * angles. A short coroutine throttles the drag sound, and OnMouseUp stops it.
 */
using UnityEngine;
using System.Collections;

public class LaserRotate : MonoBehaviour {

    public GameObject rotateObj, rotateObj1, rotateObj2;    
    public GameObject chakkar, chakkar1;
    /// <summary>
    /// Per-object factors: the target y offset each frame is the handle's z angle times the factor.
    /// </summary>
    public float heightValue, heightValue1, heightValue2;
    private float startAngle;
    private Quaternion originalRotation;
    Quaternion rot;
    int counter = 0;
    bool clockwise = false, anticlockwise = false;
    bool isDragg = false;
    AudioSource source;

    // Use this for initialization
    void Start () {

        // Every drag rotation is built from this starting rotation rather than added up, so the
        // handle's angle depends only on where the pointer is relative to the grab.
        originalRotation = transform.localRotation;
        source = gameObject.GetComponent<AudioSource>();

    }

    void OnMouseDown()
    {
        Vector3 dir = Camera.main.WorldToScreenPoint(transform.position);
        dir = Input.mousePosition - dir;
        // The stored angle is the pointer angle plus the handle's facing, since it turns about
        // -forward. For example, pointer 90° and right axis 30° give 120: the grab keeps the
        // handle at 30°, and dragging to 100° turns it 10°.
        startAngle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        startAngle += Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;
    }


    void OnMouseDrag()
    {

        Vector3 dir = Camera.main.WorldToScreenPoint(transform.position);
        dir = Input.mousePosition - dir;
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        rot = originalRotation * Quaternion.AngleAxis(angle - startAngle, -Vector3.forward);
        Vector3 oldRot = transform.localEulerAngles;
        transform.localRotation = rot;
        chakkar.transform.localRotation = rot;
        chakkar1.transform.localRotation = rot;

        // The sound starts only when z moved more than 2 degrees this frame and no PlaySound is
        // running; 40 to 43 triggers it, but 40 to 41.5 does not.
        if ((this.transform.localEulerAngles.z - 2) >  oldRot.z || (this.transform.localEulerAngles.z + 2) < oldRot.z)
        {
            if(isDragg == false)
            StartCoroutine(PlaySound()); 
        }

        // Euler z wraps at 360, so a jump from above 350 to below 5 is an increase past zero and
        // counts as clockwise; the opposite jump below counts as anticlockwise.
        if(oldRot.z > 350 && transform.localEulerAngles.z < 5)
        {
            clockwise = true;
        }
        else
        {
            clockwise = false;
        }


        if(oldRot.z < 5 && transform.localEulerAngles.z > 350)
        {
            anticlockwise = true;
        }
        else
        {
            anticlockwise = false;
        }

        

        // The added amount scales with the handle's absolute z, not this frame's change, and Lerp
        // moves only a deltaTime fraction of it. With z 90, heightValue 0.5 and deltaTime 0.02,
        // the target is 45 degrees ahead and y moves 0.9 this frame. If z did not change, neither
        // branch runs.
        if ((oldRot.z < transform.localEulerAngles.z && anticlockwise == false) || clockwise == true)
        {
            Debug.Log("Clockwise");
            Vector3 eulerAngles = rotateObj.transform.localEulerAngles;
            eulerAngles.y += this.transform.localEulerAngles.z * heightValue;

            rotateObj.transform.localEulerAngles = Vector3.Lerp(rotateObj.transform.localEulerAngles, eulerAngles, 1 * Time.deltaTime);

            Vector3 eulerAngles1 = rotateObj1.transform.localEulerAngles;
            eulerAngles1.y += this.transform.localEulerAngles.z * heightValue1;
            rotateObj1.transform.localEulerAngles = Vector3.Lerp(rotateObj1.transform.localEulerAngles, eulerAngles1, 1 * Time.deltaTime);

            Vector3 eulerAngles2 = rotateObj2.transform.localEulerAngles;
            eulerAngles2.y += this.transform.localEulerAngles.z * heightValue2;
            rotateObj2.transform.localEulerAngles = Vector3.Lerp(rotateObj2.transform.localEulerAngles, eulerAngles2, 1 * Time.deltaTime);

        }

        else if (oldRot.z > transform.localEulerAngles.z || anticlockwise == true)
        {
            Debug.Log("CounterClockwise");
            Vector3 eulerAngles = rotateObj.transform.localEulerAngles;
            eulerAngles.y -= this.transform.localEulerAngles.z * heightValue;

            rotateObj.transform.localEulerAngles = Vector3.Lerp(rotateObj.transform.localEulerAngles, eulerAngles, 1 * Time.deltaTime);

            Vector3 eulerAngles1 = rotateObj1.transform.localEulerAngles;
            eulerAngles1.y -= this.transform.localEulerAngles.z * heightValue1;
            rotateObj1.transform.localEulerAngles = Vector3.Lerp(rotateObj1.transform.localEulerAngles, eulerAngles1, 1 * Time.deltaTime);

            Vector3 eulerAngles2 = rotateObj2.transform.localEulerAngles;
            eulerAngles2.y -= this.transform.localEulerAngles.z * heightValue2;
            rotateObj2.transform.localEulerAngles = Vector3.Lerp(rotateObj2.transform.localEulerAngles, eulerAngles2, 1 * Time.deltaTime);
        }



    }

    /// <summary>
    /// isDragg is reset after StopAllCoroutines because the stopped coroutine never clears it, and
    /// this lets the next drag play the sound at once.
    /// </summary>
    void OnMouseUp()
    {
        source.Stop();
        StopAllCoroutines();
        isDragg = false;

    }


    /// <summary>
    /// Holds isDragg for 0.13 seconds after starting the clip, which limits how often OnMouseDrag
    /// can restart it.
    /// </summary>
    IEnumerator PlaySound()
    {
        isDragg = true;
        source.Play();
        yield return new WaitForSeconds(0.13f);
        isDragg = false;
    }

}
