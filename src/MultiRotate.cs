using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MultiRotate : MonoBehaviour
{

    // Public References
    public AgentMove navAgent;

    public GameObject rotableObj;
    public GameObject chakkar;
    public GameObject rotableObj1;

    // Public Variable
    public float heightValue;

    // Private Varibales
    private float startAngle;
    private Quaternion originalRotation;
    private Quaternion rot;
    private Quaternion rotC;
    int counter;
    bool clockwise;
    bool anticlockwise;
    bool isDragg;

    private AudioSource source;

    void Start()
    {
        // Store the original rotation
        originalRotation = transform.localRotation;

        // Assign the gameobject component
        source = gameObject.GetComponent<AudioSource>();
    }

    void OnMouseDown()
    {
        // Cache the transform position to screen
        Vector3 positionOnScreen = Camera.main.WorldToScreenPoint(transform.position);

        // Cache the mouse position minus the object position
        Vector3 mouseOverTransform = Input.mousePosition - positionOnScreen;

        // Get the start angle in reference with the serrated wheel 
        startAngle = Mathf.Atan2(mouseOverTransform.y, mouseOverTransform.x) * Mathf.Rad2Deg;
        // Adding the wheel's current screen-space heading (it turns about -forward) makes the drag
        // angle relative to where the wheel already points, so grabbing it does not snap it.
        startAngle += Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;
    }

    void OnMouseDrag()
    {
        if (LevelManager.insta.isEnter)
            navAgent.agent.enabled = false;

        // Cache the transform position to screen
        Vector3 positionOnScreen = Camera.main.WorldToScreenPoint(transform.position);

        // Cache the mouse position minus the object position
        Vector3 mouseOverTransform = Input.mousePosition - positionOnScreen;

        // Get the end angle to determine the drag angle
        float endAngle = Mathf.Atan2(mouseOverTransform.y, mouseOverTransform.x) * Mathf.Rad2Deg;

        // Get the total angle by offsetting the original rotation by the angle calculation
        rot = originalRotation * Quaternion.AngleAxis(endAngle - startAngle, -Vector3.forward);
        // rotC turns by the same angle about the opposite axis, so chakkar spins the other way to
        // the wheel.
        rotC = originalRotation * Quaternion.AngleAxis(endAngle - startAngle, Vector3.forward);

        // Taken before the wheel is rotated; the direction checks below compare against this
        // frame's starting angle.
        Quaternion savePrevValue = transform.localRotation;

        // Assign the localRotation property with our totalAngle
        transform.localRotation = rot;
        chakkar.transform.localRotation = rotC;

        // Sound starts only when the wheel moved more than 2 degrees this frame, and isDragg
        // blocks a restart until the 0.13 s clip window ends.
        if(transform.eulerAngles.z>savePrevValue.eulerAngles.z+2 || transform.eulerAngles.z < savePrevValue.eulerAngles.z-2)
        {
            if(!isDragg)
            {
                StartCoroutine(PlaySound());
            }
        }


        // eulerAngles.z lies in [0, 360), so a step from e.g. 355 to 2 reads as a large drop; this
        // flags it as a wrap instead.
        if(savePrevValue.eulerAngles.z > 350 && transform.localRotation.eulerAngles.z < 5) {
            clockwise = true;

        } else {
            clockwise = false;
        }

        // The opposite wrap, e.g. 3 to 358, which would otherwise read as a large rise.
        if(savePrevValue.eulerAngles.z < 5 && transform.localRotation.eulerAngles.z > 350) {
            anticlockwise = true;

        } else {
            anticlockwise = false;
        }

        // Linked parts turn only while the wheel angle changes; a frame with no change moves
        // neither branch.
        if ((savePrevValue.eulerAngles.z < transform.localRotation.eulerAngles.z && !anticlockwise) || clockwise) {
            Vector3 previous_value = rotableObj.transform.eulerAngles;
            // Speed grows with the wheel's absolute angle, not the per-frame change: rot z of 100
            // with heightValue 1 adds 20 degrees per second before deltaTime.
            previous_value.x += (rot.eulerAngles.z / 5*heightValue);
            
            rotableObj.transform.Rotate(previous_value.x * Time.deltaTime, 0f, 0f, Space.Self);

            Vector3 previous_value1 = rotableObj.transform.eulerAngles;
            previous_value1.z += (rotC.eulerAngles.z / 5 * heightValue);
            
            rotableObj1.transform.Rotate(0f, 0f, previous_value1.z * Time.deltaTime, Space.Self);

        } else if (savePrevValue.eulerAngles.z > transform.localRotation.eulerAngles.z || anticlockwise) {
            Debug.Log("CounterClockwise");

            Vector3 previous_value = rotableObj.transform.eulerAngles;
            previous_value.x -= (rot.eulerAngles.z / 5 * heightValue);            
            // Mathf.Abs forces a negative step whatever the sign of the computed value.
            rotableObj.transform.Rotate(-Mathf.Abs(previous_value.x * Time.deltaTime), 0f, 0f, Space.World);

            Vector3 previous_value1 = rotableObj.transform.eulerAngles;
            previous_value1.z -= (rotC.eulerAngles.z / 5*heightValue);
            
            rotableObj1.transform.Rotate(0f, 0f, -Mathf.Abs(previous_value1.z * Time.deltaTime), Space.World);

        }

    }
    void OnMouseUp()
    {
        source.Stop();
        StopAllCoroutines();

        isDragg = false;
        
        // Navigation resumes only if InputManager reports no press still held.
        if(!InputManager.insta.isDown)
            navAgent.agent.enabled = true;
    }

    IEnumerator PlaySound()
    {
        isDragg = true;
        source.Play();
        // Minimum gap between restarts of the clicking sound.
        yield return new WaitForSeconds(0.13f);
        isDragg = false;
    }
}
