// Stand-in for the Arc Reactor store asset's arc renderer (not available here): it draws nothing and holds the arc's
// shape transforms, start and end.
using UnityEngine;

public class ArcReactor_Arc : MonoBehaviour
{
    public Transform[] shapeTransforms = new Transform[2];
}
