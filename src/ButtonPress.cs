/*
 * A click on this object sets isRotable, plays SoundFX sound 7 and gives every listed button
 * greenMaterial.
 */
using UnityEngine;

public class ButtonPress : MonoBehaviour {
    public static ButtonPress insta;
    public GameObject[] buttons;
    public Material greenMaterial;
    [HideInInspector]
    public bool isRotable;

    private void Start() {
        // insta stays null until this Start runs, and if several instances exist it points to the
        // last one started.
        insta = this;
    }

    private void OnMouseDown() {
        isRotable = true;
        SoundFX.sound.PlaySound(7);
        for (int i = 0; i < buttons.Length; i++) {
            buttons[i].gameObject.GetComponent<MeshRenderer>().material = greenMaterial;
        }
    }
}
