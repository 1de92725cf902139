/*
 * Lets the player drag this object to turn it about its up axis, easing toward the pointer's angle
 * and keeping its y angle between 0 and 180 degrees. The nav agent is switched off on press and
 * back on at release.
 */
using UnityEngine;

public class YRotate : MonoBehaviour {

	public AgentMove navAgent;
	private float startAngle;
	private Quaternion originalRotation;
	private Quaternion rot;

	void Start ()
	{
		originalRotation = transform.localRotation;
	}

	void OnMouseDown()
	{ 
		// Disabled only when isEnter holds, but OnMouseUp re-enables it in every case.
		if (LevelManager.insta.isEnter) {
			navAgent.agent.enabled = false;
		}
		Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
		Vector3 offset = Input.mousePosition - screenPos;   
		startAngle = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
		startAngle -= Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;
	}

	void OnMouseDrag()
	{
		Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
		Vector3 offset = Input.mousePosition - screenPos;
		float currentAngle = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
		rot = originalRotation * Quaternion.AngleAxis(currentAngle - startAngle, -Vector3.up);
		// Lerp by deltaTime covers only part of the gap each frame, about 1/60 of it at 60 frames
		// per second.
		transform.localRotation = Quaternion.Lerp (transform.localRotation, rot, Time.deltaTime);
		// A y of 300 to 360 counts as having gone below 0 and snaps to 0, whereas the clamp alone
		// would send 350 to 180.
		if (transform.eulerAngles.y > 300f) {
			if (transform.eulerAngles.y < 360f) {
				transform.eulerAngles = new Vector3 (transform.eulerAngles.x, 0f, transform.eulerAngles.z);
			}
		}
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, Mathf.Clamp(transform.eulerAngles.y, 0f, 180f), transform.eulerAngles.z);
	}
	void OnMouseUp()
	{
		navAgent.agent.enabled = true;
	}
}
