using UnityEngine;

/// <summary>
/// Shares the game through the Facebook web share page and grants what the share unlocks: extra time on a timeout
/// (i == 3), otherwise the share gates recorded by the share buttons' Detect_Button.
/// </summary>
public class FBscript : MonoBehaviour
{
    public string shareLink;

    public void Share(int i)
    {
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + shareLink);
        if (i == 3)
        {
            // Same grant as the rewarded video: +120 s, alerts closed, agent on.
            GoogleMobileAdsDemoScript.Instance.HandleRewardBasedVideoRewarded(this, 0);
            return;
        }
        // "UnlockLevel" k (menu) and k + 3 (a level's share alert) record the gate of level 4, 12 or 20.
        for (int k = 1; k <= 3; k++)
        {
            if (PlayerPrefs.GetInt("UnlockLevel" + k) == 1 || PlayerPrefs.GetInt("UnlockLevel" + (k + 3)) == 1)
            {
                PlayerPrefs.SetInt("Share" + k, 1);
            }
        }
        if (GameManager.ins)
        {
            GameManager.ins.Check_Share_Button();
        }
    }
}
