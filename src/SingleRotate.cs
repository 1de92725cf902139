/*
 * Lets the player drag this object to spin it about its forward axis, relative to its parent, and
 * gives rotateObj the same local rotation. It reads the pointer angle on mouse down and the same
 * way as RotatorX, and it rebuilds the rotation from the stored start on each drag frame. The
 * direction checks here only write a log message and move nothing.
 */
using UnityEngine;

public class SingleRotate : MonoBehaviour {

	public GameObject rotateObj;
	public float heightValue;
	private float startAngle;
	private Quaternion originalRotation;
	private Quaternion rot;
	private int counter;
	private bool clockwise;
	private bool anticlockwise;
	public bool isReverseRotate;

	void Start ()
	{
		// Local rotation is stored, so the drag result is relative to the parent.
		originalRotation = transform.localRotation;
	}

	void OnMouseDown()
	{ 
		Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
		Vector3 offset = Input.mousePosition - screenPos;   
		startAngle = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
		startAngle += Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;
	}

	void OnMouseDrag()
	{

		Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
		Vector3 offset = Input.mousePosition - screenPos;
		float currentAngle = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
		rot = originalRotation * Quaternion.AngleAxis(currentAngle - startAngle, -Vector3.forward);
		// Kept so the z angle from before this frame's rotation can be compared with the new one.
		Quaternion dragValue = transform.localRotation;
		transform.localRotation = rot;
		// rotateObj gets the identical local rotation, so it matches this object relative to its
		// own parent.
		rotateObj.transform.localRotation = rot;
	

		// Treats a step from above 350 to below 5 as a wrap across 360.
		if (dragValue.eulerAngles.z > 350f) {
			if (transform.localRotation.eulerAngles.z < 5f) {
				
				clockwise = true;
			} else {
				clockwise = false;
			}
		} else {
			clockwise = false;
		}

		if (dragValue.eulerAngles.z < 5f) {
			if (transform.localRotation.eulerAngles.z > 350f) {
				anticlockwise = true;
			} else {
				anticlockwise = false;
			}
		} else {
			anticlockwise = false;
		}
	

		if (dragValue.eulerAngles.z < transform.localRotation.eulerAngles.z || anticlockwise) {
			Debug.Log ("Clockwise");
			
		
		} else if (dragValue.eulerAngles.z > transform.localRotation.eulerAngles.z || clockwise) {
			Debug.Log ("CounterClockwise");
			
		}
	}
}
