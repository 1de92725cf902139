/*
 * Sets the main texture of every listed box to glowTexture while the mouse button is held on this
 * object's collider, and puts deamTexture back on release.
 */
using UnityEngine;

public class BoxGlow : MonoBehaviour {
    public GameObject[] boxes;
    public Texture deamTexture;
    public Texture glowTexture;

	private void OnMouseDown() {
        for (int i = 0; i < boxes.Length; i++) {
            boxes[i].gameObject.GetComponent<MeshRenderer>().material.mainTexture = glowTexture;
        }
    }

    private void OnMouseUp() {
        for (int i = 0; i < boxes.Length; i++) {
            boxes[i].gameObject.GetComponent<MeshRenderer>().material.mainTexture = deamTexture;
        }
    }
}
