/*
 * Spins this object about the world up axis while the left mouse button is held, by the angle of
 * the cursor's screen position around the screen's bottom-left corner.
 */
using UnityEngine;

public class Rotate3 : MonoBehaviour
{



    private float startAngle;
    private Quaternion originalRotation;

    private Quaternion rot;
    public Transform t;

    void Start()
    {
        originalRotation = transform.localRotation;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            float mouseX = Input.GetAxis("Mouse X");
            float mouseY = Input.GetAxis("Mouse Y");
            Vector3 mouseDelta = new Vector3(mouseX, mouseY, 0);

            // Subtracts this frame's Mouse X and Mouse Y axis values from the cursor position
            // before taking its angle.
            Vector3 viewPos = Input.mousePosition - mouseDelta;


            // The cursor angle less the current y, captured on the press frame, so the rotation
            // starts from the current y angle.
            startAngle = Mathf.Atan2(viewPos.y, viewPos.x) * Mathf.Rad2Deg - transform.eulerAngles.y;
        }

        if (Input.GetMouseButton(0))
        {
            float mouseX = Input.GetAxis("Mouse X");
            float mouseY = Input.GetAxis("Mouse Y");
            Vector3 mouseDelta = new Vector3(mouseX, mouseY, 0);

            Vector3 viewPos = Input.mousePosition - mouseDelta;


            float angle = Mathf.Atan2(viewPos.y, viewPos.x) * Mathf.Rad2Deg;

            Debug.Log(angle);
            // On the press frame angle minus startAngle equals the old y, and a turn about up
            // alone sets x and z to 0 once assigned.
            rot = Quaternion.AngleAxis(angle - startAngle, Vector3.up);



            transform.eulerAngles = rot.eulerAngles;


        }
    }
}
