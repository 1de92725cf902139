using UnityEngine;

/// <summary>
/// Each frame this casts a 100-unit ray forward and stretches the arc from this object to whatever
/// it hits.
/// </summary>
public class Laser : MonoBehaviour {

    public ArcReactor_Arc arc;
    private Transform trans;
    public BoxCollider objBox;
    public BoxCollider objBox1;
    public BoxCollider obj1box;
    public BoxCollider obj1Box1;
    public BoxCollider obj1Box2;
    public BoxCollider obj1Box3;

    
    // Update is called once per frame
    void Update () {

        Ray ray = new Ray(transform.position, transform.forward);
        // Find out which point in 3d space the ray ray hit, assign that point to a RaycastHit
        RaycastHit hit;
        // Did we hit/collide with anything? if so: Run the following code...
        if (Physics.Raycast(ray, out hit, 100))
        {
            arc.shapeTransforms[0] = transform;
            arc.shapeTransforms[1] = hit.transform;

            trans = arc.shapeTransforms[1];

            // A tagged hit turns the linked colliders on. Nothing here turns them off, so they
            // stay on.
            if(hit.transform.gameObject.tag == "Target")
            {
                objBox.enabled = true;
                objBox1.enabled = true;
            }

            if (hit.transform.gameObject.tag == "Target1")
            {
                obj1box.enabled = true;
                obj1Box1.enabled = true;
                obj1Box2.enabled = true;
                obj1Box3.enabled = true;
            }

        }

        else
        {
            // On a miss the arc keeps the last hit transform. trans is null until the first hit.
            arc.shapeTransforms[1] = trans;
        }




    }
}
