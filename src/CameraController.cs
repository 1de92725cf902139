/*
 * Turns mouse deltas from InputManager.MouseMoved into camera pitch and yaw. Rotate accumulates
 * them; Update decays them toward zero every frame, adds the remainder to rot only while
 * LevelManager reports nothing movable and no GUI click, and clamps pitch to 0–15 degrees.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
    [SerializeField]
    [Range(0, 1)]
    private float _lerpRate;
    private float _xRotation, _yRotation;
    private Vector3 rot;

    private void Rotate(float xMovement, float yMovement)
    {
        _xRotation += xMovement;
        _yRotation += yMovement;
    }
    private void Start()
    {
        InputManager.MouseMoved += Rotate;
    }

    void Update()
    {
        _xRotation = Mathf.Lerp(_xRotation, 0, _lerpRate);
        _yRotation = Mathf.Lerp(_yRotation, 0, _lerpRate);

        if (!LevelManager.insta.isMovable && !LevelManager.insta.isClickedOnGui)
        {
            rot += new Vector3(-_yRotation, _xRotation, 0);
            rot.x = Mathf.Clamp(rot.x, 0f, 15f);
            transform.eulerAngles = rot;
        }
    }
    private void OnDestroy()
    {
        InputManager.MouseMoved -= Rotate;
    }
}
