/*
 * Turns this object about its forward axis as the mouse drags around its on-screen position, and
 * raises or lowers another object's local Y according to the turning direction. OnMouseDown
 * records the cursor's starting angle and the current rotation. Each OnMouseDrag applies the angle
 * swept since that press, compares the new Z angle with the previous frame's to pick a direction,
 * and nudges the movable object. A short coroutine spaces out the turning sound, and OnMouseUp
 * stops it and turns the navigation agent back on.
 */
using System.Collections;
using UnityEngine;


public class RotatorOn3 : MonoBehaviour
{    
    public AgentMove navAgent;
    public GameObject movableObj;
    /// <summary>
    /// clampValue[0] is the lowest and clampValue[1] the highest local Y from which movement in
    /// that direction still starts, so the array needs at least two entries.
    /// </summary>
    public float[] clampValue;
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
        source= gameObject.GetComponent<AudioSource>();

    }

    void OnMouseDown()
    {

       
        Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 vec = Input.mousePosition - screenPos;
        // Angle in degrees of the cursor around the object's screen position, measured from the
        // screen's right, in the range -180 to 180.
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
        // The rotation is rebuilt each frame from the press-time rotation plus the total cursor
        // sweep, so it follows the cursor instead of accumulating per-frame deltas.
        rot = originalRotation * Quaternion.AngleAxis(targetAngle - startAngle, -Vector3.forward);

        var previous = transform.localRotation;
        transform.localRotation = rot;
        
        // A change of more than 2 degrees in Z since the last frame starts the sound, unless the
        // coroutine is still inside its 0.13 second window.
        if(transform.eulerAngles.z>(previous.eulerAngles.z+2) || transform.eulerAngles.z < (previous.eulerAngles.z - 2))
        {  
            if (!isDragg)
            {         
                StartCoroutine(PlaySound());
            }                 
        }   
        // Euler Z wraps between 360 and 0, so a step from above 350 to below 5, such as 355 to 2,
        // counts as an increase even though a plain comparison would read it as a decrease.
        if (previous.eulerAngles.z > 350f && transform.localRotation.eulerAngles.z < 5f)
        {
            clockwise = true;
        }
        else
        {
            clockwise = false;
        }


        if (previous.eulerAngles.z < 5f && transform.localRotation.eulerAngles.z > 350f)
        {
            anticlockwise = true;

        }
        else
        {
            anticlockwise = false;
        }

        // The wrap flags override the plain comparison, and equal angles match neither branch, so
        // nothing moves.
        if ((previous.eulerAngles.z < transform.localRotation.eulerAngles.z && !anticlockwise) || clockwise)
        {
            Debug.Log("Clockwise");
            if (movableObj.transform.localPosition.y < clampValue[1])
            {
                Vector3 heightChange = movableObj.transform.localPosition;              
                // The offset scales with the rotator's absolute Z angle, not with its change: at Z
                // 90 and heightValue 0.01 the target lies 0.9 above.
                heightChange.y = heightChange.y + (rot.eulerAngles.z * heightValue);
                if (LevelManager.insta.particleCounter >= 3)
                {
                    // Each frame moves only a 0.05 × deltaTime fraction of the way toward the
                    // target, about 0.0008 at 60 fps, and only once LevelManager's particleCounter
                    // reaches 3.
                    movableObj.transform.localPosition = Vector3.Lerp(movableObj.transform.localPosition,
heightChange, 0.05f * Time.deltaTime);
                }
            }

        }
        else if (previous.eulerAngles.z > transform.localRotation.eulerAngles.z || anticlockwise)
        {
            Debug.Log("CounterClockwise");
            if (movableObj.transform.localPosition.y > clampValue[0])
            {
                Vector3 heightChange = movableObj.transform.localPosition;
                heightChange.y = heightChange.y - (rot.eulerAngles.z * heightValue);
                if (LevelManager.insta.particleCounter >= 3)
                {
                    movableObj.transform.localPosition = Vector3.Lerp(movableObj.transform.localPosition,
heightChange, 0.05f * Time.deltaTime);
                }
            }
        }
    }

    private void OnMouseUp()
    {
        source.Stop();
        // Stops the sound-gating coroutine and clears the flag that it would otherwise have reset.
        StopAllCoroutines();
        isDragg = false;
        // Re-enables the agent that dragging switches off while LevelManager.insta.isEnter is set.
        navAgent.agent.enabled = true;
    }

    /// <summary>
    /// Holds isDragg for 0.13 seconds, so a fast drag restarts the clip at most once per window.
    /// </summary>
    IEnumerator PlaySound()
    {
        isDragg = true;
        source.Play();
        yield return new WaitForSeconds(0.13f);
        isDragg = false;
    }
}
