/*
 * Turns a dial as the mouse drags around the dial's screen position. On each drag frame it
 * compares the dial's z angle before and after the turn to choose a direction, treating a wrap
 * across 0°/360° specially. While within bounds, that direction moves movableObj toward a height
 * bound and spins rotateObj about the world Y axis through the origin. clampValue must hold at
 * least two entries: index 0 is the lower bound and index 1 the upper.
 */
using UnityEngine;

public class MazeRotation : MonoBehaviour
{
    private float startAngle;
    private Quaternion originalRotation;
    public GameObject movableObj, rotateObj;
    public float[] clampValue;
    public float[] rotateClampValue;
    public float heightValue;
    Quaternion rot;
    int counter;
    bool clockwise, anticlockwise;
    void Start()
    {
        // The starting local rotation is the base that every drag composes onto, so the dial's
        // angle always comes from this pose plus the pointer's sweep.
        originalRotation = transform.localRotation;
    }
    void OnMouseDown()
    {
        Vector3 dir = Camera.main.WorldToScreenPoint(transform.position);
        dir = Input.mousePosition - dir;
        // Stores the pointer angle plus the dial's current screen angle (it turns about -forward),
        // so grabbing does not snap the dial.
        startAngle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        startAngle += Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;
    }
    void OnMouseDrag()
    {
        Vector3 dir = Camera.main.WorldToScreenPoint(transform.position);
        dir = Input.mousePosition - dir;
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        // Example: if the pointer has swept 30° counter-clockwise on screen since the grab, angle
        // - startAngle grows by 30. Because the axis is -forward, the dial turns by that amount
        // relative to the original pose.
        rot = originalRotation * Quaternion.AngleAxis(angle - startAngle, -Vector3.forward);

        Quaternion temp = transform.localRotation;
        transform.localRotation = rot;

        Debug.Log(temp.eulerAngles + " " + transform.localRotation.eulerAngles);
        // A wrap from above 350° to below 5°, such as 355 to 2, counts as clockwise even though
        // the raw angle fell. The next test treats 3 to 352 as anticlockwise.
        if (temp.eulerAngles.z > 350 && transform.localRotation.eulerAngles.z < 5 == true)
        {

            clockwise = true;
        }
        else
        {
            clockwise = false;
        }
        if (temp.eulerAngles.z < 5 && transform.localRotation.eulerAngles.z > 350 == true)
        {

            anticlockwise = true;
        }
        else
        {

            anticlockwise = false;
        }
        // Without a wrap, a rising z angle means clockwise and a falling one means
        // counter-clockwise. An unchanged angle takes neither branch.
        if ((temp.eulerAngles.z < transform.localRotation.eulerAngles.z && anticlockwise == false) || clockwise == true)
        {
            Debug.Log("Clockwise");
            if (movableObj.transform.localPosition.y < clampValue[1])
            {
                Vector3 temp2 = movableObj.transform.localPosition;
                temp2.y += rot.eulerAngles.z * heightValue;
                Debug.Log(temp2.y);

                // MoveTowards aims at the world point (0, clampValue[1], 0), so the object also
                // drifts toward x = 0 and z = 0, moving at most 2 units per second.
                movableObj.transform.position = Vector3.MoveTowards(movableObj.transform.position, new Vector3(0, clampValue[1], 0), 2 * Time.deltaTime);
                // rotateObj spins 37° per second around the world Y axis through the origin while
                // the dial keeps turning clockwise under the bound.
                rotateObj.transform.RotateAround(Vector3.zero, Vector3.up, 37 * Time.deltaTime);
            }
        }
        else if (temp.eulerAngles.z > transform.localRotation.eulerAngles.z || anticlockwise == true)
        {
            Debug.Log("CounterClockwise");
            if (movableObj.transform.localPosition.y > clampValue[0])
            {
                Vector3 temp2 = movableObj.transform.localPosition;
                temp2.y -= rot.eulerAngles.z * heightValue;
                Debug.Log(temp2.y);

                movableObj.transform.position = Vector3.MoveTowards(movableObj.transform.position, new Vector3(0, clampValue[0], 0), 2 * Time.deltaTime);
                rotateObj.transform.RotateAround(Vector3.zero, -Vector3.up, 37 * Time.deltaTime);

            }
        }
    }
}
