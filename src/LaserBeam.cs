using UnityEngine;
using UnityEngine.AI;

public class LaserBeam : MonoBehaviour {

    public ArcReactor_Arc arc;
    private Transform trans;

    // Use this for initialization
    void Start () {
        // The scene's original arc end, restored whenever the ray misses.
        trans = arc.shapeTransforms[1];
    }
	
	// Update is called once per frame
	void Update () {

        Ray ray = new Ray(transform.position, transform.forward);
        // Find out which point in 3d space the ray ray hit, assign that point to a RaycastHit
        RaycastHit hit;
        // Did we hit/collide with anything? if so: Run the following code...
        if (Physics.Raycast(ray, out hit, 100))
        {
            arc.shapeTransforms[1] = hit.transform;

            if (hit.transform.gameObject.tag  == "Player")
            {

                // Removing the agent and freeing the Rigidbody hands the player over to physics.
                // This repeats on every frame the beam stays on the player.
                Destroy(hit.transform.gameObject.GetComponent<NavMeshAgent>());


                hit.transform.gameObject.GetComponent<Rigidbody>().isKinematic = false;
                hit.transform.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                hit.transform.gameObject.GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter>().enabled = false;
                hit.transform.gameObject.GetComponent<Rigidbody>().useGravity = true;
                hit.transform.gameObject.GetComponent<Animator>().enabled = false;
                // A push of 10 along the player's local negative z, which is backwards from its
                // facing.
                hit.transform.gameObject.GetComponent<Rigidbody>().AddRelativeForce(new Vector3(0, 0, -1) * 10);

            }



        }

        else
        {
           
            arc.shapeTransforms[1] = trans;
          
        }




    }
}
