// Stand-in for the Lean Touch store asset's camera zoom (not available here): Zoom is applied to its camera's field of view each frame.
using UnityEngine;

namespace Lean.Touch
{
    public class LeanCameraZoom : MonoBehaviour
    {
        public Camera Camera;
        public float Zoom = 60;

        void Update()
        {
            Camera camera = Camera != null ? Camera : GetComponent<Camera>();
            if (camera != null) camera.fieldOfView = Zoom;
        }
    }
}
