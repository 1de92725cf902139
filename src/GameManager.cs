/*
 * Runs the main menu of a puzzle game: it decides which levels can be opened, switches between
 * menu panels, and keeps the sound, music, language and rating-prompt choices in PlayerPrefs
 * across runs. Start reads the saved keys once and pushes them into the UI in a fixed order, and
 * Update keeps polling the purchase flag until it has unlocked the levels. A level counts as
 * unlocked only by its lock image's RawImage being disabled, and Select_Level reads that same
 * state back. The lock images are therefore the shared record between the unlock checks and level
 * loading. Panels are shown by moving them to the end of their parent's child list, which draws
 * them on top of their siblings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using I2.Loc;

public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Static handle to the menu instance. It is assigned in Start, so it stays null until this
    /// component's Start has run.
    /// </summary>
    public static GameManager ins;

    /// <summary>
    /// One lock overlay per level after the first. Level n+1 is locked while element n-1's RawImage
    /// is enabled. Check_Unlock_Level indexes up to 21, so at least 22 elements are expected.
    /// </summary>
    public GameObject[] _Lock_Levels;
    public GameObject[] _Fill_Stars;
    /// <summary>
    /// Three share buttons tied to the fourth, twelfth and twentieth levels. While one is active,
    /// Select_Level refuses to open its level even if the lock is hidden.
    /// </summary>
    public GameObject[] _Share_Buttons;

    public GameObject _Setting_Screen, _Main_Screen, _Level_Screen, _Purchase_Screen, _Rate_Us_Alert, Lang_Content, _Sound_Button, _Music_Button, Exit_Screen;

    public RectTransform content, trans;

    public Transform _Sound_Button_OFF_Pos, _Sound_Button_ON_Pos, _Music_Button_OFF_Pos, _Music_Button_ON_Pos;

    public Text lang_Text;

    public AudioSource _Sound, _Music;

    /// <summary>
    /// Only isSoundON decides which way Sound_Button_Click flips. The music toggle reads the
    /// "Music" pref instead, so isMusicON is only written here, never read.
    /// </summary>
    bool isSoundON, isMusicON;

    [HideInInspector]
    public bool isMainScreenShare, isLevelUnlockShare;

    /// <summary>
    /// Stays 0 until Check_Purchased_Level unlocks the levels. Once it is nonzero, Update stops
    /// polling the purchase flag.
    /// </summary>
    int counter;

    // Use this for initialization
    void Start()
    {
        // Billing is initialised before any saved state is read.
        ins = this;
        GameBillingManagerExample.init();
           
        isSoundON = true;
        isMusicON = false;


        // A GameFinish value of 0 (also the default when the key was never saved) means per-level
        // progress is used. Any other value hides every lock.
        if (PlayerPrefs.GetInt("GameFinish") == 0)
        {
            Check_Unlock_Level();
        }
        else
        {
            Unlock_All_Level();
        }

        // The order matters. Check_Unlock_Level may activate share buttons, and Check_Share_Button
        // and Check_Share_Buttons run afterwards to hide the ones already used.
        // Level_Back_Button_Click runs after Show_Alert, so when both apply the level screen ends
        // up drawn above the rating alert.
        Sound_Check();
        Music_Check();
        Show_Alert();
        Level_Back_Button_Click();
        Check_Language();
        Check_Share_Button();
        Check_Share_Buttons();
    }

    // Update is called once per frame
    void Update()
    {
       
        // Logs the scroll content's local position on every frame.
        Debug.Log(content.localPosition);

        // While nothing has been unlocked by purchase, the "Purchased" key is checked on every
        // frame. This means a purchase completed while the menu is open unlocks the levels without
        // a restart.
        if (counter == 0)
        {
            Check_Purchased_Level();
        }


    }

    /// <summary>
    /// i is the zero-based level index. Case 0 opens the first puzzle with no check. Case i (1 to
    /// 21) opens Puzzle_{i+1} only when _Lock_Levels[i-1] has its RawImage disabled. For example, i
    /// = 11 loads Puzzle_12 only if lock 10 is hidden and share button 1 is inactive. Values
    /// outside 0 to 21 do nothing.
    /// </summary>
    public void Select_Level(int i)
    {
        switch (i)
        {
            case 0:
                SoundFX.sound.PlaySound(8);
                SceneManager.LoadScene("Puzzle_01");
                break;
            case 1:
                if (_Lock_Levels[0].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_02");
                }
                break;
            case 2:
                if (_Lock_Levels[1].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_03");
                }
                break;
            case 3:
                // Here and in cases 11 and 19, the level also waits for its share button to be
                // hidden.
                if (_Lock_Levels[2].GetComponent<RawImage>().enabled == false && _Share_Buttons[0].activeSelf == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_04");
                }
                break;
            case 4:
                if (_Lock_Levels[3].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_05");
                }
                break;
            case 5:
                if (_Lock_Levels[4].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_06");
                }
                break;
            case 6:
                if (_Lock_Levels[5].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_07");
                }
                break;
            case 7:
                if (_Lock_Levels[6].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_08");
                }
                break;
            case 8:
                if (_Lock_Levels[7].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_09");
                }
                break;
            case 9:
                if (_Lock_Levels[8].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_10");
                }
                break;
            case 10:
                if (_Lock_Levels[9].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_11");
                }
                break;
            case 11:
                if (_Lock_Levels[10].GetComponent<RawImage>().enabled == false && _Share_Buttons[1].activeSelf == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_12");
                }
                break;
            case 12:
                if (_Lock_Levels[11].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_13");
                }
                break;
            case 13:
                if (_Lock_Levels[12].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_14");
                }
                break;
            case 14:
                if (_Lock_Levels[13].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_15");
                }
                break;
            case 15:
                if (_Lock_Levels[14].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_16");
                }
                break;
            case 16:
                if (_Lock_Levels[15].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_17");
                }
                break;
            case 17:
                if (_Lock_Levels[16].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_18");
                }
                break;
            case 18:
                if (_Lock_Levels[17].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_19");
                }
                break;
            case 19:
                if (_Lock_Levels[18].GetComponent<RawImage>().enabled == false && _Share_Buttons[2].activeSelf == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_20");
                }
                break;
            case 20:
                if (_Lock_Levels[19].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_21");
                }
                break;
            case 21:
                if (_Lock_Levels[20].GetComponent<RawImage>().enabled == false)
                {
                    SoundFX.sound.PlaySound(8);
                    SceneManager.LoadScene("Puzzle_22");
                }
                break;
            default:
                break;
        }
       
    }

    /// <summary>
    /// The setting, shop and play handlers each play click sound 8 and bring one panel to the top
    /// by making it the last sibling. Nothing is hidden, so the previous panel stays underneath.
    /// </summary>
    public void Setting_Button_Click()
    {
        SoundFX.sound.PlaySound(8);
        _Setting_Screen.transform.SetAsLastSibling();
    }

    public void Shop_Button_Click()
    {
        SoundFX.sound.PlaySound(8);
        _Purchase_Screen.transform.SetAsLastSibling();
    }

    public void Play_Button_Click()
    {
        SoundFX.sound.PlaySound(8);
        _Level_Screen.transform.SetAsLastSibling();
    }

    public void Back_Button_Click()
    {
        SoundFX.sound.PlaySound(8);
        _Main_Screen.transform.SetAsLastSibling();
        // The interstitial is scheduled by method name 0.8 seconds after returning to the main
        // screen. Renaming Interetial_Show would silently stop the call.
        Invoke("Interetial_Show", 0.8f);
    }

    /// <summary>
    /// Flips the sound state based on isSoundON and saves it. A saved 1 means off and 0 means on,
    /// so a missing key starts with sound on.
    /// </summary>
    public void Sound_Button_Click()
    {
        SoundFX.sound.PlaySound(9);
        if (isSoundON == true)
        {
            // Assigning transform.parent keeps the world position. Zeroing anchoredPosition then
            // snaps the button onto its new ON or OFF anchor.
            _Sound_Button.transform.parent = _Sound_Button_OFF_Pos;
            _Sound_Button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            _Sound_Button.GetComponentInChildren<Text>().text = "OFF";
            isSoundON = false;
            _Sound.enabled = false;
            PlayerPrefs.SetInt("Sound", 1);
        }
        else
        {
            _Sound_Button.transform.parent = _Sound_Button_ON_Pos;
            _Sound_Button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            _Sound_Button.GetComponentInChildren<Text>().text = "ON";
            isSoundON = true;
            _Sound.enabled = true;
            PlayerPrefs.SetInt("Sound", 0);
        }
    }

    /// <summary>
    /// Works from the saved "Music" value rather than a field, using the same encoding as sound: 0
    /// is on and 1 is off. For example, with the key unset (0), the first click moves the button to
    /// OFF, disables the music source and stores 1.
    /// </summary>
    public void Music_Button_Click()
    {
        SoundFX.sound.PlaySound(9);
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            _Music_Button.transform.parent = _Music_Button_OFF_Pos;
            _Music_Button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            _Music_Button.GetComponentInChildren<Text>().text = "OFF";
            isMusicON = false;
            _Music.enabled = false;
            PlayerPrefs.SetInt("Music", 1);
        }
        else
        {
            _Music_Button.transform.parent = _Music_Button_ON_Pos;
            _Music_Button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            _Music_Button.GetComponentInChildren<Text>().text = "ON";
            isMusicON = true;
            _Music.enabled = true;
            PlayerPrefs.SetInt("Music", 0);
        }
    }

    public void Exit_Button_Click()
    {
        SoundFX.sound.PlaySound(8);
        Exit_Screen.transform.SetAsLastSibling();
        Invoke("Interetial_Show", 0.8f);
    }

    /// <summary>
    /// Clearing puzzle N (key Clear_PuzzleN equal to 1) hides lock N-1, which opens puzzle N+1 in
    /// Select_Level. For example, Clear_Puzzle3 = 1 hides _Lock_Levels[2] and shows share button 0,
    /// which Select_Level then requires to be gone before Puzzle_04 opens. Keys never set read as 0
    /// and leave their lock in place.
    /// </summary>
    public void Check_Unlock_Level()
    {
        if (PlayerPrefs.GetInt("Clear_Puzzle" + 1) == 1)
        {
            _Lock_Levels[0].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 2) == 1)
        {
            _Lock_Levels[1].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 3) == 1)
        {
            _Lock_Levels[2].GetComponent<RawImage>().enabled = false;
            _Share_Buttons[0].SetActive(true);
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 4) == 1)
        {
            _Lock_Levels[3].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 5) == 1)
        {
            _Lock_Levels[4].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 6) == 1)
        {
            _Lock_Levels[5].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 7) == 1)
        {
            _Lock_Levels[6].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 8) == 1)
        {
            _Lock_Levels[7].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 9) == 1)
        {
            _Lock_Levels[8].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 10) == 1)
        {
            _Lock_Levels[9].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 11) == 1)
        {
            _Lock_Levels[10].GetComponent<RawImage>().enabled = false;
            _Share_Buttons[1].SetActive(true);
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 12) == 1)
        {
            _Lock_Levels[11].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 13) == 1)
        {
            _Lock_Levels[12].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 14) == 1)
        {
            _Lock_Levels[13].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 15) == 1)
        {
            _Lock_Levels[14].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 16) == 1)
        {
            _Lock_Levels[15].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 17) == 1)
        {
            _Lock_Levels[16].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 18) == 1)
        {
            _Lock_Levels[17].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 19) == 1)
        {
            _Lock_Levels[18].GetComponent<RawImage>().enabled = false;
            _Share_Buttons[2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 20) == 1)
        {
            _Lock_Levels[19].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 21) == 1)
        {
            _Lock_Levels[20].GetComponent<RawImage>().enabled = false;
        }

        if (PlayerPrefs.GetInt("Clear_Puzzle" + 22) == 1)
        {
            _Lock_Levels[21].GetComponent<RawImage>().enabled = false;
        }
    }


    /// <summary>
    /// Restores the sound toggle from prefs at start, using the same placement and text as
    /// Sound_Button_Click but without flipping or saving.
    /// </summary>
    public void Sound_Check()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            _Sound_Button.transform.parent = _Sound_Button_ON_Pos;
            _Sound_Button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            _Sound_Button.GetComponentInChildren<Text>().text = "ON";
            isSoundON = true;
            _Sound.enabled = true;
        }
        else
        {
            _Sound_Button.transform.parent = _Sound_Button_OFF_Pos;
            _Sound_Button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            _Sound_Button.GetComponentInChildren<Text>().text = "OFF";
            isSoundON = false;
            _Sound.enabled = false;
        }
    }

    /// <summary>
    /// Restores the music toggle from prefs. With no saved value, music starts enabled.
    /// </summary>
    public void Music_Check()
    {
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            _Music_Button.transform.parent = _Music_Button_ON_Pos;
            _Music_Button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            _Music_Button.GetComponentInChildren<Text>().text = "ON";
            isMusicON = true;
            _Music.enabled = true;
        }
        else
        {
            _Music_Button.transform.parent = _Music_Button_OFF_Pos;
            _Music_Button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            _Music_Button.GetComponentInChildren<Text>().text = "OFF";
            isMusicON = false;
            _Music.enabled = false;
        }
    }

    /// <summary>
    /// The "never" and "now" choices both set ShowAlertNever, which stops Show_Alert from ever
    /// raising the prompt again.
    /// </summary>
    public void Rate_Us_Never_Button_Click()
    {
        SoundFX.sound.PlaySound(8);
        _Rate_Us_Alert.SetActive(false);
        PlayerPrefs.SetInt("ShowAlertNever", 1);
    }

    public void Rate_Us_Now_Button_Click()
    {
        SoundFX.sound.PlaySound(8);
        _Rate_Us_Alert.SetActive(false);
        PlayerPrefs.SetInt("ShowAlertNever", 1);
        GoogleMobileAdsDemoScript.Instance.RateUsLink();
    }

    /// <summary>
    /// Clears ShowAlert1, so the prompt stays hidden on later starts until ShowAlert1 is set back
    /// to 1.
    /// </summary>
    public void Rate_Us_Remind_Button_Click()
    {
        SoundFX.sound.PlaySound(8);
        _Rate_Us_Alert.SetActive(false);
        PlayerPrefs.SetInt("ShowAlert" + 1, 0);
    }

    /// <summary>
    /// The prompt appears only when it has not been dismissed for good and ShowAlert1 equals 1. The
    /// main screen is raised first, so the alert, raised second, sits above it.
    /// </summary>
    public void Show_Alert()
    {
        if (PlayerPrefs.GetInt("ShowAlertNever") == 0 && PlayerPrefs.GetInt("ShowAlert" + 1) == 1)
        {
            _Main_Screen.transform.SetAsLastSibling();
            _Rate_Us_Alert.transform.SetAsLastSibling();
        }
    }

    /// <summary>
    /// LevelBack is a one-shot flag: the level screen is raised once and the flag is reset, so
    /// later menu loads open on the default panel.
    /// </summary>
    public void Level_Back_Button_Click()
    {

        if (PlayerPrefs.GetInt("LevelBack") == 1)
        {
            _Level_Screen.transform.SetAsLastSibling();
            PlayerPrefs.SetInt("LevelBack", 0);
        }
    }

    /// <summary>
    /// Records UnlockLevel1, UnlockLevel2 or UnlockLevel3 as 1 for inputs 1 to 3. Other inputs are
    /// ignored.
    /// </summary>
    public void Detect_Button(int i)
    {
        switch (i)
        {
            case 1:
                PlayerPrefs.SetInt("UnlockLevel" + 1, 1);
                break;
            case 2:
                PlayerPrefs.SetInt("UnlockLevel" + 2, 1);
                break;
            case 3:
                PlayerPrefs.SetInt("UnlockLevel" + 3, 1);
                break;
            default:
                break;
        }
    }

    public void Language_Button_Click()
    {
        SoundFX.sound.PlaySound(8);
        if (Lang_Content.activeSelf == true)
        {
            Lang_Content.SetActive(false);
        }
        else
        {
            Lang_Content.SetActive(true);
        }
    }

    public void More_Games_Button_Click()
    {
        GoogleMobileAdsDemoScript.Instance.MoreGamesLink();
    }

    /// <summary>
    /// The index selects one of 14 language codes, sets the label and its localization parameter,
    /// closes the list and saves the index as "Lang". The index-to-code mapping must match
    /// Check_Language, or a restart restores a different language. Out-of-range indices do nothing
    /// and leave the list open.
    /// </summary>
    public void Change_Language(int i)
    {
        switch (i)
        {
            case 0:
                LocalizationManager.CurrentLanguageCode = "en";
                lang_Text.text = "English";
                lang_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("Text1", "English");
                Lang_Content.SetActive(false);
                PlayerPrefs.SetInt("Lang", 0);
                break;
            case 1:
                LocalizationManager.CurrentLanguageCode = "de";
                lang_Text.text = "German";
                lang_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("Text1", "German");
                Lang_Content.SetActive(false);
                PlayerPrefs.SetInt("Lang", 1);
                break;
            case 2:
                LocalizationManager.CurrentLanguageCode = "es";
                lang_Text.text = "Spanish";
                lang_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("Text1", "Spanish");
                Lang_Content.SetActive(false);
                PlayerPrefs.SetInt("Lang", 2);
                break;
            case 3:
                LocalizationManager.CurrentLanguageCode = "ar";
                lang_Text.text = "Arabic";
                lang_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("Text1", "Arabic");
                Lang_Content.SetActive(false);
                PlayerPrefs.SetInt("Lang", 3);
                break;
            case 4:
                LocalizationManager.CurrentLanguageCode = "zh";
                lang_Text.text = "Chinese";
                lang_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("Text1", "Chinese");
                Lang_Content.SetActive(false);
                PlayerPrefs.SetInt("Lang", 4);
                break;
            case 5:
                LocalizationManager.CurrentLanguageCode = "ru";
                lang_Text.text = "Russian";
                lang_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("Text1", "Russian");
                Lang_Content.SetActive(false);
                PlayerPrefs.SetInt("Lang", 5);
                break;
            case 6:
                LocalizationManager.CurrentLanguageCode = "fr";
                lang_Text.text = "French";
                lang_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("Text1", "French");
                Lang_Content.SetActive(false);
                PlayerPrefs.SetInt("Lang", 6);
                break;
            case 7:
                LocalizationManager.CurrentLanguageCode = "id";
                lang_Text.text = "Indonesian";
                lang_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("Text1", "Indonesian");
                Lang_Content.SetActive(false);
                PlayerPrefs.SetInt("Lang", 7);
                break;
            case 8:
                LocalizationManager.CurrentLanguageCode = "ja";
                lang_Text.text = "Japanese";
                lang_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("Text1", "Japanese");
                Lang_Content.SetActive(false);
                PlayerPrefs.SetInt("Lang", 8);
                break;
            case 9:
                LocalizationManager.CurrentLanguageCode = "ko";
                lang_Text.text = "Korean";
                lang_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("Text1", "Korean");
                Lang_Content.SetActive(false);
                PlayerPrefs.SetInt("Lang", 9);
                break;
            case 10:
                LocalizationManager.CurrentLanguageCode = "it";
                lang_Text.text = "Italian";
                lang_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("Text1", "Italian");
                Lang_Content.SetActive(false);
                PlayerPrefs.SetInt("Lang", 10);
                break;
            case 11:
                LocalizationManager.CurrentLanguageCode = "th";
                lang_Text.text = "Thai";
                lang_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("Text1", "Thai");
                Lang_Content.SetActive(false);
                PlayerPrefs.SetInt("Lang", 11);
                break;
            case 12:
                LocalizationManager.CurrentLanguageCode = "vi";
                lang_Text.text = "Vietnamese";
                lang_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("Text1", "Vietnamese");
                Lang_Content.SetActive(false);
                PlayerPrefs.SetInt("Lang", 12);
                break;
            case 13:
                LocalizationManager.CurrentLanguageCode = "pt";
                lang_Text.text = "Portuguese";
                lang_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("Text1", "Portuguese");
                Lang_Content.SetActive(false);
                PlayerPrefs.SetInt("Lang", 13);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Applies the saved "Lang" index at start, defaulting to English when nothing is saved. An
    /// unknown index leaves the current code unchanged. Only the code is set here, not lang_Text.
    /// </summary>
    public void Check_Language()
    {
        if (PlayerPrefs.GetInt("Lang") == 0)
        {
            LocalizationManager.CurrentLanguageCode = "en";
        }
        else if (PlayerPrefs.GetInt("Lang") == 1)
        {
            LocalizationManager.CurrentLanguageCode = "de";
        }
        else if (PlayerPrefs.GetInt("Lang") == 2)
        {
            LocalizationManager.CurrentLanguageCode = "es";
        }
        else if (PlayerPrefs.GetInt("Lang") == 3)
        {
            LocalizationManager.CurrentLanguageCode = "ar";
        }
        else if (PlayerPrefs.GetInt("Lang") == 4)
        {
            LocalizationManager.CurrentLanguageCode = "zh";
        }
        else if (PlayerPrefs.GetInt("Lang") == 5)
        {
            LocalizationManager.CurrentLanguageCode = "ru";
        }
        else if (PlayerPrefs.GetInt("Lang") == 6)
        {
            LocalizationManager.CurrentLanguageCode = "fr";
        }
        else if (PlayerPrefs.GetInt("Lang") == 7)
        {
            LocalizationManager.CurrentLanguageCode = "id";
        }
        else if (PlayerPrefs.GetInt("Lang") == 8)
        {
            LocalizationManager.CurrentLanguageCode = "ja";
        }
        else if (PlayerPrefs.GetInt("Lang") == 9)
        {
            LocalizationManager.CurrentLanguageCode = "ko";
        }
        else if (PlayerPrefs.GetInt("Lang") == 10)
        {
            LocalizationManager.CurrentLanguageCode = "it";
        }
        else if (PlayerPrefs.GetInt("Lang") == 11)
        {
            LocalizationManager.CurrentLanguageCode = "th";
        }
        else if (PlayerPrefs.GetInt("Lang") == 12)
        {
            LocalizationManager.CurrentLanguageCode = "vi";
        }
        else if (PlayerPrefs.GetInt("Lang") == 13)
        {
            LocalizationManager.CurrentLanguageCode = "pt";
        }
    }

    public void Privacy_Link()
    {
        Application.OpenURL("http://studio.example/privacy_policy.php");
    }

    /// <summary>
    /// Hides the share buttons whose Share1 to Share3 flag equals 1. It must run after
    /// Check_Unlock_Level, which can turn the same buttons on.
    /// </summary>
    public void Check_Share_Button()
    {
        if (PlayerPrefs.GetInt("Share" + 1) == 1)
        {
            _Share_Buttons[0].SetActive(false);
        }

        if (PlayerPrefs.GetInt("Share" + 2) == 1)
        {
            _Share_Buttons[1].SetActive(false);
        }

        if (PlayerPrefs.GetInt("Share" + 3) == 1)
        {
            _Share_Buttons[2].SetActive(false);
        }
    }

    /// <summary>
    /// When "Purchased" equals 1, hides every lock and adds one to counter per lock. For example,
    /// 22 locks leave counter at 22, which ends Update's polling. With an empty array, counter
    /// stays 0 and polling continues.
    /// </summary>
    public void Check_Purchased_Level()
    {
        if(PlayerPrefs.GetInt("Purchased") == 1)
        {
            for (int i = 0; i < _Lock_Levels.Length; i++)
            {
                _Lock_Levels[i].GetComponent<RawImage>().enabled = false;
                counter++;
            }
        }
    }

    /// <summary>
    /// Reached only through the delayed Invoke calls in Back_Button_Click and Exit_Button_Click.
    /// </summary>
    void Interetial_Show()
    {
        GoogleMobileAdsDemoScript.Instance.Show_I();
    }

    public void Yes_Click()
    {
        SoundFX.sound.PlaySound(8);
        Application.Quit();
    }

    /// <summary>
    /// Sends the exit panel to the bottom of its siblings instead of deactivating it, so whatever
    /// panel was beneath it shows again.
    /// </summary>
    public void No_Click()
    {
        SoundFX.sound.PlaySound(8);
        Exit_Screen.transform.SetAsFirstSibling();
    }

    /// <summary>
    /// Starts the purchase for a single product identifier. Check_Purchased_Level looks for the
    /// "Purchased" key in prefs.
    /// </summary>
    public void In_App()
    {
        GameBillingManagerExample.purchase("unlimitedtimeandremoveads");
    }

    /// <summary>
    /// Runs last in Start: a finished game (GameFinish equal to 1) hides all share buttons, so none
    /// of the three gated levels stays blocked.
    /// </summary>
    public void Check_Share_Buttons()
    {
        if (PlayerPrefs.GetInt("GameFinish") == 1)
        {
            for (int i = 0; i < _Share_Buttons.Length; i++)
            {
                _Share_Buttons[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides every lock overlay regardless of saved progress. This leaves the share buttons to
    /// Check_Share_Buttons.
    /// </summary>
    public void Unlock_All_Level()
    {
        for (int i = 0; i < _Lock_Levels.Length; i++)
        {
            _Lock_Levels[i].GetComponent<RawImage>().enabled = false;
        }
    }
}
