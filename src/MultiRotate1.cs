using UnityEngine;

public class MultiRotate1 : MonoBehaviour
{

    // Public References
    public GameObject rotateObj;

    public GameObject rotableObj1;
    public GameObject rotableObj2;
    public float heightValue;
    // Private Varibales
    private float startAngle;
    private Quaternion originalRotation;
    private Quaternion rot;
    int counter;
    bool clockwise;
    bool anticlockwise;

    public bool isReverseRotate;

    void Start()
    {
        // Store the original rotation
        originalRotation = transform.localRotation;
    }

    void OnMouseDown()
    {
        // Cache the transform position to screen
        Vector3 positionOnScreen = Camera.main.WorldToScreenPoint(transform.position);

        // Cache the mouse position minus the object position
        Vector3 mouseOverTransform = Input.mousePosition - positionOnScreen;

        // Get the start angle in reference with the serrated wheel 
        startAngle = Mathf.Atan2(mouseOverTransform.y, mouseOverTransform.x) * Mathf.Rad2Deg;
        // Offsets the start angle by the wheel's current heading so dragging continues from its
        // present rotation.
        startAngle += Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;
    }

    void OnMouseDrag()
    {
        // Cache the transform position to screen
        Vector3 positionOnScreen = Camera.main.WorldToScreenPoint(transform.position);

        // Cache the mouse position minus the object position
        Vector3 mouseOverTransform = Input.mousePosition - positionOnScreen;

        // Get the end angle to determine the drag angle
        float endAngle = Mathf.Atan2(mouseOverTransform.y, mouseOverTransform.x) * Mathf.Rad2Deg;

        rot = originalRotation * Quaternion.AngleAxis(endAngle - startAngle, -Vector3.forward);
        // Same drag angle about the opposite axis, used to counter-rotate rotableObj2.
        Quaternion rotReverse = originalRotation * Quaternion.AngleAxis(endAngle - startAngle, Vector3.forward);

        Quaternion savePrevValue = transform.localRotation;

        // Assign the localRotation property with our totalAngle
        transform.localRotation = rot;

        rotateObj.transform.localRotation = rot;
        // Set in world space, unlike the others, so the parent's rotation does not add to it.
        rotableObj1.transform.rotation = rot;
        rotableObj2.transform.localRotation = rotReverse;

        // Euler z wraps at 360; a jump from above 350 to below 5 is treated as one direction
        // rather than a near-full turn.
        if(savePrevValue.eulerAngles.z > 350 && transform.localRotation.eulerAngles.z < 5) {
            clockwise = true;

        } else {
            clockwise = false;
        }

        if(savePrevValue.eulerAngles.z < 5 && transform.localRotation.eulerAngles.z > 350) {
            anticlockwise = true;

        } else {
            anticlockwise = false;
        }

        // Only logs direction; the parts above are already set directly from rot each frame.
        if(savePrevValue.eulerAngles.z < transform.localRotation.eulerAngles.z || anticlockwise) {
            Debug.Log("Clockwise");
        } else if(savePrevValue.eulerAngles.z > transform.localRotation.eulerAngles.z || clockwise) {
            Debug.Log("CounterClockwise");
        }
    }
}
