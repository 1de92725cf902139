/*
 * Moves this object toward wayPoints[num] each frame while go is true, turning to face it and
 * advancing at speed. Within minDistance it switches to the next waypoint, either in order,
 * wrapping to 0, or at random. A trigger tagged Container spawns an explosion and destroys the
 * tank.
 */
using UnityEngine;

public class TankAI : MonoBehaviour {

	public GameObject[] wayPoints;
	public int num;
	public float minDistance;
	public float speed;
	public bool go = true;
	public bool random;
	public ParticleSystem explosionPrefab;
	void Update()
	{
		// Computed even when go is false, so wayPoints must be non-empty with num in range.
		float dist = Vector3.Distance (gameObject.transform.position, wayPoints [num].transform.position);

		if (go) {

			if (dist > minDistance) {
				Move ();
			} else {
				if (random == false) {
					// With 3 waypoints, num 2 wraps to 0.
					if (num + 1 == wayPoints.Length) {
						num = 0;
					} else {
						num = num + 1;
					}
				} else {
					// The integer overload excludes the upper bound, giving 0 to Length-1, and it
					// may repeat the current index.
					num = Random.Range (0, wayPoints.Length);
				}
			}
		}
	}

	void Move()
	{
		gameObject.transform.LookAt (wayPoints [num].transform.position);
		gameObject.transform.position += gameObject.transform.forward * speed * Time.deltaTime;

	}

	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "Container") {

			Debug.Log ("Done");
			ParticleSystem ps = Instantiate (explosionPrefab, gameObject.transform.position, Quaternion.identity);
			Destroy (ps.gameObject, 1f);
			Destroy (gameObject);
		}
	}

}
