/*
 * Runs one puzzle level scene: a countdown, a camera zoom, input flags and the level's menu
 * buttons. Unless the "Purchased" pref is 1, Update drains _Time_Left each frame. When it runs
 * out, Update shows the timeout alert with one randomly chosen continue button and schedules an
 * interstitial ad, and from then on it drains _Fill_Bar. Each frame the camera zoom also eases
 * toward the preset selected by z. The button handlers load scenes by name, gating three of them
 * on "Share" prefs, and write "LevelBack" or "UnlockLevel" prefs before leaving. Start publishes
 * this component as the static insta, which other scripts read for flags such as isEnter.
 */
using I2.Loc;
using Lean.Touch;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

public class LevelManager : MonoBehaviour
{
    [HideInInspector]
    public bool isMovable;
    [HideInInspector]
    public bool isClickedOnGui;
    [HideInInspector]
    public bool isEnter;
    [HideInInspector]
    public bool isAutoMoveEnter;
    [HideInInspector]
    public bool isExtraTimeShare;
    [HideInInspector]
    public bool isRotable;
    [HideInInspector]
    public bool isRotable1, isWin;
    public static LevelManager insta;
    public CarController _player;
    /// <summary>
    /// Seconds left to play. The countdown runs only while "Purchased" is 0 and isWin is false. At
    /// 30 or below the text turns red, and at zero or below Update stops counting and drains
    /// _Fill_Bar instead.
    /// </summary>
    public float _Time_Left = 300;
    public Text _Countdown_Text;
    public Image _Fill_Bar;
    public GameObject _Share_Alert, __TimeOut_Alert, _Extra_Time_ADD_Alert, ad_Text, share_Text, Extra_Time;
    public FBscript fb;
    /// <summary>
    /// Resume_Click reads the last entry, so this list must hold at least one position before the
    /// player can resume.
    /// </summary>
    [HideInInspector]
    public List<Vector3> checkPoints = new List<Vector3>();
    public GameObject player,button,button1, gameOver;
    public GameObject[] _Button;
    /// <summary>
    /// Zoom presets indexed by z. CameraZoom keeps z inside 0..Length-1, so an empty array would
    /// make Update throw.
    /// </summary>
    public int[] zoomValue;
    public int z;
    public LeanCameraZoom zoom;
    public Animation anim;
    public Camera puzzleCam;
    Quaternion rot;
    [HideInInspector]
    public int particleCounter;
    public Material green;
    public AudioSource[] _Sources;
    public AudioSource _Sound, _Music;

    private void Start()
    {

        // Scripts that read LevelManager.insta before this Start runs see whatever the field held
        // before, not this level's manager.
        insta = this;
        rot = puzzleCam.transform.rotation;
        if (anim)
        {
            // The first call comes 3 s after Start and then one every 48 s. With AnimationPlay's
            // own delays, the first cycle plays the four clips at 6, 18, 30 and 42 s.
            InvokeRepeating("AnimationPlay", 3f, 48f);
        }
        Sound_Check();
        Music_Check();
        Check_Purchased();



    }
    void Update()
    {
        // A missing key reads as 0, so the countdown runs unless a purchase has stored 1.
        if (PlayerPrefs.GetInt("Purchased")==0)
        {
            if (!isWin)
            {
                if (_Time_Left > 0)
                {
                    _Time_Left -= Time.deltaTime;
                    UpdateLevelTimer(_Time_Left);
                    if (_Time_Left <= 30)
                    {
                        _Countdown_Text.color = Color.red;
                    }
                    // This block runs only on the frame the timer crosses zero. On later frames
                    // the outer "_Time_Left > 0" check fails, so the alert and the ad are
                    // scheduled once per expiry.
                    if (_Time_Left <= 0)
                    {
                        // The integer Random.Range excludes its upper bound, so index is a valid
                        // slot. Continue_Click later branches on whichever of slots 0 and 1 is
                        // left active.
                        int index = Random.Range(0, _Button.Length);
                        for (int i = 0; i < _Button.Length; i++)
                        {
                            _Button[i].SetActive(false);
                        }
                        _Button[index].SetActive(true);
                        __TimeOut_Alert.SetActive(true);
                        Invoke("Interetial_Show", 0.8f);
                        player.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
                    }
                }

            }
        }
       

        // This check sits outside the purchase check. After expiry, the fill bar drains on every
        // frame while the timer stays at or below zero.
        if (_Time_Left <= 0)
        {
            Restart_Timer();
        }
        // The factor 5 * smoothDeltaTime is about 0.083 at 60 fps, so the zoom closes roughly 8%
        // of the remaining gap each frame instead of jumping.
        zoom.Zoom = Mathf.Lerp(zoom.Zoom, zoomValue[z], 5.0f * Time.smoothDeltaTime);

        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit tempHit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // The ray is cast only on the press frame, reaches 100 units and hits only the
            // "Movable" layer. isMovable keeps that result until the next press.
            if (Physics.Raycast(ray, out tempHit, 100, LayerMask.GetMask("Movable")))
            {

                //drag
                isMovable = true;

            }
            else
            {
                isMovable = false;
            }
        }

    }
    public void CheckClickOnUI(bool b)
    {
        isClickedOnGui = b;
    }
    public void Restart()
    {
        SoundFX.sound.PlaySound(8);
        __TimeOut_Alert.SetActive(false);
        // Reloading the active scene recreates this component, so _Time_Left, z and every flag
        // return to their scene values.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name); //restart Game
    }

    public void AnimationPlay()
    {
        // Each delay counts from this call, and the four delays fit inside the 48 s repeat, so
        // clips do not overlap between cycles.
        Invoke("MazeRotation", 3);
        Invoke("MazeRotation1", 15);
        Invoke("MazeRotation2", 27);
        Invoke("MazeRotation3", 39);

    }
    void MazeRotation()
    {
        anim.Play("MazeRotation");
    }
    void MazeRotation1()
    {
        anim.Play("MazeRotation1");
    }
    void MazeRotation2()
    {
        anim.Play("MazeRotation2");
    }
    void MazeRotation3()
    {
        anim.Play("MazeRotation3");
    }
    public void Home_Click()
    {
        SoundFX.sound.PlaySound(8);
        // Scheduled on the ads object, which outlives this scene, so the load does not cancel it.
        GoogleMobileAdsDemoScript.Instance.Invoke("Show_I", 0.8f);
        // SceneManager.LoadScene finishes on the next frame, so FadeToLevel below still runs on
        // the current objects.
        PlayerPrefs.SetInt("LevelBack", 1);
        SceneManager.LoadScene("Main");
        LevelChanger.level.FadeToLevel(0);

    }

    public void CameraZoom()
    {
        SoundFX.sound.PlaySound(8);
        // For three presets, z cycles 0, 1, 2, then back to 0.
        z++;
        if (z > zoomValue.Length - 1)
        {
            z = 0;
        }

    }

    public void Resume_Click()
    {
        // This moves the player to the most recent checkpoint. An empty list throws here because
        // the index would be -1.
        player.transform.position = checkPoints[checkPoints.Count - 1];
        // The body is removed while the agent and character controller take over again.
        // AddRigidbody restores it 1 s later.
        Destroy(player.GetComponent<Rigidbody>());

        player.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
        player.GetComponent<ThirdPersonCharacter>().enabled = true;
        Invoke("AddRigidbody", 1.0f);

    }

    void AddRigidbody()
    {
        // The body is added to the object found by name "Run", but the lines below configure
        // player's body, so "Run" must be the player object.
        GameObject.Find("Run").AddComponent<Rigidbody>();
        player.GetComponent<Rigidbody>().useGravity = false;
        player.GetComponent<Rigidbody>().velocity = Vector3.zero;
        player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        gameOver.SetActive(false);
    }

    public void UpdateLevelTimer(float totalSeconds)
    {
        int minutes = Mathf.FloorToInt(totalSeconds / 60f);
        // Example: 119.7 s gives minutes 1 and seconds round(59.7) = 60, which the check below
        // turns into 2:00 rather than 1:60.
        int seconds = Mathf.RoundToInt(totalSeconds % 60f);

        if (seconds == 60)
        {
            seconds = 0;
            minutes += 1;
        }

        // Past zero, the text keeps its previous value.
        if (totalSeconds > 0)
        {
            _Countdown_Text.text = minutes.ToString("00") + ":" + seconds.ToString("00");
        }
    }

    public void Next_Level_Click(int i)
    {
        SoundFX.sound.PlaySound(8);
        // Case i loads Puzzle_(i+1), so 1 loads Puzzle_02 and 21 loads Puzzle_22. Cases 3, 11 and
        // 19 first need "Share1", "Share2" or "Share3" set to 1, otherwise they show the share
        // alert. Any other i loads nothing.
        switch (i)
        {
            case 1:
                SceneManager.LoadScene("Puzzle_02");
                break;
            case 2:
                SceneManager.LoadScene("Puzzle_03");
                break;
            case 3:
                if (PlayerPrefs.GetInt("Share" + 1) == 1)
                {
                    SceneManager.LoadScene("Puzzle_04");
                }
                else
                {
                    _Share_Alert.SetActive(true);
                }

                break;
            case 4:
                SceneManager.LoadScene("Puzzle_05");
                break;
            case 5:
                SceneManager.LoadScene("Puzzle_06");
                break;
            case 6:
                SceneManager.LoadScene("Puzzle_07");
                break;
            case 7:
                SceneManager.LoadScene("Puzzle_08");
                break;
            case 8:
                SceneManager.LoadScene("Puzzle_09");
                break;
            case 9:
                SceneManager.LoadScene("Puzzle_10");
                break;
            case 10:
                SceneManager.LoadScene("Puzzle_11");
                break;
            case 11:
                if (PlayerPrefs.GetInt("Share" + 2) == 1)
                {
                    SceneManager.LoadScene("Puzzle_12");
                }
                else
                {
                    _Share_Alert.SetActive(true);
                }
                break;
            case 12:
                SceneManager.LoadScene("Puzzle_13");
                break;
            case 13:
                SceneManager.LoadScene("Puzzle_14");
                break;
            case 14:
                SceneManager.LoadScene("Puzzle_15");
                break;

            case 15:
                SceneManager.LoadScene("Puzzle_16");
                break;
            case 16:
                SceneManager.LoadScene("Puzzle_17");
                break;
            case 17:
                SceneManager.LoadScene("Puzzle_18");
                break;
            case 18:
                SceneManager.LoadScene("Puzzle_19");
                break;
            case 19:
                if (PlayerPrefs.GetInt("Share" + 3) == 1)
                {
                    SceneManager.LoadScene("Puzzle_20");
                }
                else
                {
                    _Share_Alert.SetActive(true);
                }
                break;
            case 20:
                SceneManager.LoadScene("Puzzle_21");
                break;
            case 21:
                SceneManager.LoadScene("Puzzle_22");
                break;
        }
        // This runs on every path, including a gated level or an unmatched i, so the win screen
        // closes even when no scene loads.
        _player._Win_Screen.SetActive(false);
    }
    public void Sound_Check()
    {
        // A missing key reads as 0, so sound is on by default and only a stored nonzero value
        // mutes it.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            for (int i = 0; i < _Sources.Length; i++)
            {
                _Sources[i].enabled = true;
            }
            _Sound.enabled = true;
        }
        else
        {
            for (int i = 0; i < _Sources.Length; i++)
            {
                _Sources[i].enabled = false;
            }
            _Sound.enabled = false;
        }

    }

    public void Music_Check()
    {
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            _Music.enabled = true;
        }
        else
        {
            _Music.enabled = false;
        }
    }

    public void Restart_Timer()
    {
        // The fill drops 0.1 per second, so a full bar empties in about 10 s.
        _Fill_Bar.fillAmount -= 0.1f * Time.deltaTime;

    }

    public void ADD_Extra_Time()
    {
        SoundFX.sound.PlaySound(8);

        _Extra_Time_ADD_Alert.SetActive(true);
    }

    public void Back_Button_Click()
    {
        SoundFX.sound.PlaySound(8);

        _Extra_Time_ADD_Alert.SetActive(false);
    }

    public void Reward_Ad_Extra_Time()
    {

        SoundFX.sound.PlaySound(8);
        // This only asks the ads object to show a rewarded ad. No time is added here.
        GoogleMobileAdsDemoScript.Instance.Show_R();


    }

    public void Check_Purchased()
    {
        // A buyer never sees the countdown or the extra-time button, which matches Update skipping
        // the countdown.
        if (PlayerPrefs.GetInt("Purchased") == 1)
        {
            _Countdown_Text.gameObject.SetActive(false);
            Extra_Time.SetActive(false);
        }
        else
        {
            _Countdown_Text.gameObject.SetActive(true);
            Extra_Time.SetActive(true);
        }
    }

    public void Give_Up()
    {
        SoundFX.sound.PlaySound(8);

        __TimeOut_Alert.SetActive(false);
        // The pref write below still runs because the scene load finishes on the next frame.
        SceneManager.LoadScene("Main");
        PlayerPrefs.SetInt("LevelBack", 1);
    }

    public void Continue_Click()
    {


        // The slot Update activated at random decides between the rewarded ad and the share path.
        // If neither of the first two buttons is active, nothing happens.
        if (_Button[0].activeSelf)
        {
            Reward_Ad_Extra_Time();
            ad_Text.SetActive(true);
            share_Text.SetActive(false);
        }
        else if (_Button[1].activeSelf)
        {
            fb.Share(3);
            ad_Text.SetActive(false);
            share_Text.SetActive(true);
        }



    }
    void Interetial_Show()
    {
            // Update reaches this through Invoke 0.8 s after the timer expires.
            GoogleMobileAdsDemoScript.Instance.Show_I();
        
    }
    public void Cancel_Click()
    {
        SoundFX.sound.PlaySound(8);

        _Share_Alert.SetActive(false);
        SceneManager.LoadScene("Main");
        PlayerPrefs.SetInt("LevelBack", 1);
    }
    public void Detect_Button(int i)
    {
        // Only 4, 5 and 6 store an "UnlockLevel" key. Any other value changes nothing.
        switch (i)
        {
            case 4:
                PlayerPrefs.SetInt("UnlockLevel" + 4, 1);
                break;
            case 5:
                PlayerPrefs.SetInt("UnlockLevel" + 5, 1);
                break;
            case 6:
                PlayerPrefs.SetInt("UnlockLevel" + 6, 1);
                break;

        }
    }
    public void Share_4_Click()
    {
        SoundFX.sound.PlaySound(8);

        _Share_Alert.SetActive(false);
        SceneManager.LoadScene("Main");
        // "LevelBack" is set to 4 here, whereas the other exits to "Main" store 1.
        PlayerPrefs.SetInt("LevelBack", 4);

    }
}
