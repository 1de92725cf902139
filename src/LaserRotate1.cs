/*
 * Lets the mouse turn a handle and one extra wheel, and turns two linked objects about y in
 * response. The handle follows the pointer relative to the grab angle, and the change in z from
 * frame to frame decides the direction. Each object's y is then nudged by the handle's z times its
 * factor, and a 0.13-second coroutine throttles the drag sound.
 */
using UnityEngine;
using System.Collections;

public class LaserRotate1 : MonoBehaviour {

    public GameObject rotateObj, rotateObj1;
    public GameObject chakkar;
    public float heightValue, heightValue1;
    private float startAngle;
    private Quaternion originalRotation;
    Quaternion rot;
    int counter = 0;
    bool clockwise = false, anticlockwise = false;
    bool isDragg = false;
    AudioSource source;

    // Use this for initialization
    void Start () {

        // This is the base for every drag rotation; the handle is recomputed from it each frame
        // and never accumulates.
        originalRotation = transform.localRotation;
        source = gameObject.GetComponent<AudioSource>();

    }

    void OnMouseDown()
    {
        Vector3 dir = Camera.main.WorldToScreenPoint(transform.position);
        dir = Input.mousePosition - dir;
        // Adding the handle's current facing (it turns about -forward) stops it snapping when
        // grabbed, so the drag continues from where the pointer first touches.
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

         // The sound plays only on a change of more than 2 degrees while no throttle coroutine is
         // running.
         if ((this.transform.localEulerAngles.z - 2) >  oldRot.z || (this.transform.localEulerAngles.z + 2) < oldRot.z)
        {
            if(isDragg == false)
            StartCoroutine(PlaySound()); 
        }
    

        // Crossing zero upward from above 350 looks like a large drop in z, so these flags
        // override the plain comparison on wrap-around frames.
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

        

        // The target y is the current y plus z times the factor, and Lerp by deltaTime covers only
        // that fraction of it; with z 10, heightValue1 2 and deltaTime 0.05, rotateObj1 gains 1
        // degree.
        if ((oldRot.z < transform.localEulerAngles.z && anticlockwise == false) || clockwise == true)
        {
            Debug.Log("Clockwise");
            Vector3 eulerAngles = rotateObj.transform.localEulerAngles;
            eulerAngles.y += this.transform.localEulerAngles.z * heightValue;

            rotateObj.transform.localEulerAngles = Vector3.Lerp(rotateObj.transform.localEulerAngles, eulerAngles, 1 * Time.deltaTime);

            Vector3 eulerAngles1 = rotateObj1.transform.localEulerAngles;
            eulerAngles1.y += this.transform.localEulerAngles.z * heightValue1;
            rotateObj1.transform.localEulerAngles = Vector3.Lerp(rotateObj1.transform.localEulerAngles, eulerAngles1, 1 * Time.deltaTime);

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
        }



    }

    /// <summary>
    /// Stops the clip and the coroutine; isDragg is cleared here because the coroutine may be
    /// stopped before its wait ends.
    /// </summary>
    void OnMouseUp()
    {
        source.Stop();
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
