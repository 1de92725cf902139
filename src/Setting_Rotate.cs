using UnityEngine;

public class Setting_Rotate : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// 45 degrees per second at any frame rate, so a full turn takes 8 s.
		this.transform.Rotate (0f, 0f, -45f * Time.deltaTime);
	}
}
