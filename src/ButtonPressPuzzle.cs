using UnityEngine;

/// <summary>
/// Clicking this object marks the puzzle button as pressed only when its first child already shows
/// the green material.
/// </summary>
public class ButtonPressPuzzle : MonoBehaviour
{

    public static ButtonPressPuzzle instance;
    public GameObject button;
    public Material green;

    [HideInInspector]
    public bool isPress;

    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    /// <summary>
    /// OnMouseDown is called when the user has pressed the mouse button while
    /// over the GUIElement or Collider.
    /// </summary>
    void OnMouseDown()
    {
        // Unity names a per-renderer material copy with an " (Instance)" suffix, so this compares
        // against the copy's name, not the shared asset's.
        if (transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material.name == "Green (Instance)")
        {
            isPress = true;
            SoundFX.sound.PlaySound(SoundFX.SoundType.offFan);
            button.GetComponent<MeshRenderer>().material = green;
        }
        else
        {
            isPress = false;
        }

    }
}
