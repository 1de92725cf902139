using System;
using UnityEngine;

/// <summary>
/// Per-level input hub: raises MouseMoved with the pointer's movement while it is held, and keeps isDown, which
/// CarController sets on landing on the plane and MultiRotate reads before turning the agent back on.
/// </summary>
public class InputManager : MonoBehaviour
{
    public static InputManager insta;
    public static event Action<float, float> MouseMoved;

    [HideInInspector]
    public bool isDown;

    void Awake()
    {
        insta = this;
    }

    void Update()
    {
        if (Input.GetMouseButton(0) && MouseMoved != null)
        {
            MouseMoved(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
        }
    }
}
