/*
 * Lets the player drag this object to spin it about its forward axis, and slides movableObj along
 * its local x within clampValue[0] and clampValue[1] as it turns. OnMouseDown stores the pointer's
 * starting angle around the object's screen position. Each OnMouseDrag frame rebuilds the rotation
 * from originalRotation and the pointer's angular change. It then compares the new z angle with
 * the previous frame's to pick a direction and nudges movableObj that way. While
 * LevelManager.insta.isEnter holds, dragging disables the navAgent's agent, and OnMouseUp
 * re-enables it. A short sound starts when z moves more than 2 degrees and no earlier sound is
 * still running.
 */
using UnityEngine;
using System.Collections;

public class RotatorX : MonoBehaviour {
	
	public AgentMove navAgent;
	public GameObject movableObj;
	public float[] clampValue;
	public float heightValue;
	private float startAngle;
	private Quaternion originalRotation;
	private Quaternion rot;
	private int counter;
	private bool clockwise;
	private bool anticlockwise;
	private bool isDragg;
	private AudioSource source;

	void Start ()
	{
		originalRotation = transform.rotation;
		source = this.gameObject.GetComponent<AudioSource> ();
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
		if (LevelManager.insta.isEnter) {
			navAgent.agent.enabled = false;
		}
		
		Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
		Vector3 offset = Input.mousePosition - screenPos;
		float currentAngle = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
		rot = originalRotation * Quaternion.AngleAxis(currentAngle - startAngle, -Vector3.forward);
		// Captured before the new rotation is applied, so comparing it with the result gives this
		// frame's direction of turn.
		Vector3 dragValue = transform.localEulerAngles;
		transform.rotation = rot;
		if (transform.localEulerAngles.z > dragValue.z + 2f || transform.localEulerAngles.z < dragValue.z - 2f) {
				if (!isDragg) {
					StartCoroutine (PlaySound ());
				}
		}

		// Euler z runs 0 to 360, so going from 358 to 2 crosses 360 and would otherwise read as a
		// large decrease.
		if (dragValue.z > 350f) {
			if (transform.localEulerAngles.z < 5f) {
				clockwise = true;
			} else {
				clockwise = false;
			}
		} else {
			clockwise = false;
		}

		// The reverse crossing, such as 3 to 357, would otherwise read as a large increase.
		if (dragValue.z < 5f) {
			if (transform.localEulerAngles.z > 350f) {
				anticlockwise = true;
			} else {
				anticlockwise = false;
			}
		} else {
			anticlockwise = false;
		}

		if ((dragValue.z < transform.localEulerAngles.z && !anticlockwise) || clockwise) {
			Debug.Log ("Clockwise");
			// Moves only while x has not passed the upper clamp; clampValue needs at least two
			// entries.
			if (movableObj.transform.localPosition.x <= clampValue [1]) {
				Vector3 posValue = movableObj.transform.localPosition;
				// The target grows with the absolute angle: z 90 with heightValue 0.01 aims 0.9
				// further, kept within clampValue, and the lerp covers 0.05 × deltaTime of that.
				posValue.x = Mathf.Clamp(posValue.x + transform.localEulerAngles.z * heightValue, clampValue [0], clampValue [1]);
				movableObj.transform.localPosition = Vector3.Lerp (movableObj.transform.localPosition, posValue, 0.05f * Time.deltaTime);
			}
		} else if (dragValue.z > transform.localEulerAngles.z || anticlockwise) {
			Debug.Log ("CounterClockwise");
			if (movableObj.transform.localPosition.x > clampValue [0]) {
				Vector3 posValue = movableObj.transform.localPosition;
				posValue.x = Mathf.Clamp(posValue.x - transform.localEulerAngles.z * heightValue, clampValue [0], clampValue [1]);
				movableObj.transform.localPosition = Vector3.Lerp (movableObj.transform.localPosition, posValue, 0.05f * Time.deltaTime);
			}
		}
	}
	void OnMouseUp()
	{
		source.Stop ();
		// StopAllCoroutines keeps PlaySound from finishing, so isDragg is reset by hand on the
		// next line.
		StopAllCoroutines ();
		isDragg = false;
		navAgent.agent.enabled = true;
	}

	IEnumerator PlaySound()
	{
		// Blocks further sounds for 0.13 seconds, even when the drag keeps moving more than 2
		// degrees.
		isDragg = true;
		source.Play ();
		yield return new WaitForSeconds (0.13f);
		isDragg = false;
	}
}
