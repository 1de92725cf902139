/*
 * Fades between scenes: FadeToLevel shows the overlay image, fires the animator's FadeOut trigger
 * and loads the chosen build index one second later, while Start hides the image after one second.
 * level holds the most recently started instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelChanger : MonoBehaviour {

    public static LevelChanger level;
	// Use this for initialization
    public  Animator animator;
    public Image img;
    int levelToLoad;
	void Start () {

        level = this;
        Invoke("EnableImage", 1);

	}
	
    public void FadeToLevel(int levelIndex)
    {
        img.enabled = true;
        levelToLoad = levelIndex;
        animator.SetTrigger("FadeOut");
        Invoke("OnFadeComplete", 1);
    }

    public void OnFadeComplete()
    {
        SceneManager.LoadScene(levelToLoad);
    }

    void EnableImage()
    {
        img.enabled = false;
    }
}
