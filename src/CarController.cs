/*
 * Drives the player character's reactions to the level. Tagged trigger and collision contacts
 * light buttons, run lift animations, parent the character to moving platforms, knock it into a
 * ragdoll or start the win sequence. Most outcomes are written into the shared LevelManager.insta
 * flags and lists, where other scripts read them. A win is staged with timed Invoke calls,
 * Stop_Agent then Win then Interetial_Show, and Win saves progress in PlayerPrefs under keys that
 * Change_Text reads when a puzzle scene loads to relabel level_text. The isBlast flag links the
 * knock-down branches to the win branch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityEngine.UI;

public class CarController : MonoBehaviour {

    /// <summary>
    /// Inactive panel that Win activates; nothing in this class hides it again.
    /// </summary>
    public GameObject _Win_Screen;
    /// <summary>
    /// Indexed 0, 1 and 2 by the Particle, Particle1 and Particle2 tags and by AnimLift, AnimLift1
    /// and AnimLift2, so it needs at least three entries. Each entry needs a BoxCollider and an
    /// Animation with the LiftN and LiftNDown clips it plays, e.g. Lift2 and Lift2Down for index 1.
    /// </summary>
    public GameObject[] anim;

    /// <summary>
    /// Activated when a Particle1 trigger is collected; particle1 below belongs to Particle2, so
    /// these numbers are offset by one from the tags.
    /// </summary>
    public GameObject particle;
    public GameObject particle1;
    public GameObject rotable;

    /// <summary>
    /// Spawned at a gas tank's position when it blows up and destroyed one second later.
    /// </summary>
    public ParticleSystem explosionPrefab;

    /// <summary>
    /// Must carry an I2.Loc.LocalizationParamsManager, whose Text1, Text2 and Text3 parameters
    /// Change_Text sets.
    /// </summary>
    public Text level_text;

    /// <summary>
    /// Set by the Hammer, GasTank and Container branches and never cleared, so once true every
    /// later Win contact is ignored for this object's lifetime.
    /// </summary>
    bool isBlast;

    int counter = 0;

    // Use this for initialization
    void Start ()
    {
        // Relabels level_text one second after the scene starts, using progress saved by earlier
        // wins; a win in the current scene does not call it again.
        Invoke("Change_Text", 1f);
    }

    /// <summary>
    /// Dispatches on the other collider's tag; the branches are exclusive, and tags not listed have
    /// no effect.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Particle")
        {
            // The count lives in LevelManager, so it is shared and survives between pickups. With
            // the threshold of 3, counts 1 and 2 leave the button as it is, and the third and any
            // later pickup set it green.
            LevelManager.insta.particleCounter++;

            if(LevelManager.insta.particleCounter >= 3)
            {
                LevelManager.insta.button.GetComponent<MeshRenderer>().material = LevelManager.insta.green;
            }

            // Hiding the pickup stops its collider from triggering again, so one object is counted
            // once.
            other.gameObject.SetActive(false);

            Debug.Log(LevelManager.insta.particleCounter);

            // Every Particle pickup, not only the third, enables the first lift's collider and
            // plays Lift1.
            anim[0].gameObject.GetComponent<BoxCollider>().enabled = true;
            anim[0].gameObject.GetComponent<Animation>().Play("Lift1");
        }

        else if(other.gameObject.tag == "Win")
        {
            // A blast from a gas tank, a hammer or a container cancels the win, so the character
            // cannot win after being knocked down.
            if (!isBlast)
            {
                gameObject.GetComponent<Animator>().SetTrigger("Win");

                SoundFX.sound.PlaySound(SoundFX.SoundType.win);
                // Set at contact time, before the screen appears, so other scripts see the win
                // during the delay.
                LevelManager.insta.isWin = true;
                // The delays run from the contact: the agent stops at 1 s, the win screen and
                // saved progress follow at 2.8 s, and Interetial_Show runs at 3.8 s, one second
                // after the screen.
                Invoke("Stop_Agent", 1f);
                Invoke("Win", 2.8f);
                Invoke("Interetial_Show", 3.8f);
            }
        }

        else if (other.gameObject.tag == "Particle1")
        {
            // Particle1 pairs with particle, button1, isRotable1 and anim[1]; the Particle2 branch
            // below pairs with particle1, button, isRotable and anim[2].
            particle.SetActive(true);
            other.gameObject.SetActive(false);
            // Only set here, never cleared in this class.
            LevelManager.insta.isRotable1 = true;
            LevelManager.insta.button1.GetComponent<MeshRenderer>().material = LevelManager.insta.green;

            anim[1].gameObject.GetComponent<BoxCollider>().enabled = true;
            anim[1].gameObject.GetComponent<Animation>().Play("Lift2");
        }

        else if (other.gameObject.tag == "Particle2")
        {
            particle1.SetActive(true);
            other.gameObject.SetActive(false);
            // This is the same button that the third Particle pickup turns green.
            LevelManager.insta.isRotable = true;
            LevelManager.insta.button.GetComponent<MeshRenderer>().material = LevelManager.insta.green;

            anim[2].gameObject.GetComponent<BoxCollider>().enabled = true;
            anim[2].gameObject.GetComponent<Animation>().Play("Lift3");
        }

        else if(other.gameObject.tag == "AnimLift")
        {
            // Lowering starts one second after touching the trigger; AnimLift, AnimLift1 and
            // AnimLift2 lower anim[0], anim[1] and anim[2] in turn.
            Invoke("PlayLift_1_Anim", 1f);
        }

        else if (other.gameObject.tag == "AnimLift1")
        {
            Invoke("PlayLift_2_Anim", 1f);
        }

        else if (other.gameObject.tag == "AnimLift2")
        {
            Invoke("PlayLift_3_Anim", 1f);
        }

        else if(other.gameObject.tag == "Hammer")
        {
            // A knocked-down character cannot win either.
            isBlast = true;
            // Ragdoll sequence: removing the NavMeshAgent stops it steering, disabling the
            // Animator stops it posing the body, and a non-kinematic, gravity-bound, unconstrained
            // Rigidbody lets the force below throw the character.
            Destroy(gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>());
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<Rigidbody>().useGravity = true;
            gameObject.GetComponent<Rigidbody>().isKinematic = false;
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            gameObject.GetComponent<ThirdPersonCharacter>().enabled = false;
            // Pushes away from the hammer's position with strength 300 within radius 10, weaker
            // than the 500 used for the gas tank and container; unlike those branches, this one
            // leaves CarController enabled.
            gameObject.GetComponent<Rigidbody>().AddExplosionForce(300f, other.gameObject.transform.position, 10f);
        }

        else if (other.gameObject.tag == "SavePoint")
        {
            other.gameObject.SetActive(false);
        }

        else if (other.gameObject.tag == "GasTank")
        {
            isBlast = true;

            // The effect is placed at the tank, not at the character, and the Destroy below
            // removes its GameObject after one second.
            ParticleSystem explosion = Instantiate(explosionPrefab, other.gameObject.transform.position, Quaternion.identity);
            Destroy(gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>());
            gameObject.GetComponent<Rigidbody>().useGravity = true;
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<Rigidbody>().isKinematic = false;
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            gameObject.GetComponent<ThirdPersonCharacter>().enabled = false;
            gameObject.GetComponent<Rigidbody>().AddExplosionForce(500f, other.gameObject.transform.position, 10f);

            Destroy(explosion.gameObject, 1f);
            // The tank is hidden rather than destroyed, which also stops its trigger from firing
            // again.
            other.gameObject.SetActive(false);
            gameObject.GetComponent<CarController>().enabled = false;
        }
    }

    /// <summary>
    /// Runs every physics step while overlapping, so parenting is reasserted continually. If the
    /// character stands in two platform triggers and leaves one, OnTriggerExit clears the parent
    /// and flag, and the next step sets them again from the trigger still overlapped.
    /// </summary>
    void OnTriggerStay(Collider collision)
    {
        if(collision.gameObject.tag == "Movable")
        {
            // Parenting makes the character move with the platform's transform.
            transform.parent = collision.gameObject.transform;
            LevelManager.insta.isEnter = true;
        }

        else if(collision.gameObject.tag == "AnimLift")
        {
            // The three AnimLift tags only parent the character so it rides the animated lift;
            // they set no LevelManager flag.
            transform.parent = collision.gameObject.transform;
        }

        else if (collision.gameObject.tag == "AnimLift1")
        {
            transform.parent = collision.gameObject.transform;
        }

        else if (collision.gameObject.tag == "AnimLift2")
        {
            transform.parent = collision.gameObject.transform;
        }

        else if (collision.gameObject.tag == "Lift")
        {
            transform.parent = collision.gameObject.transform;
            // Movable, Lift and Twister all drive the single isEnter flag, so leaving any of them
            // clears it until a Stay call from another sets it again.
            LevelManager.insta.isEnter = true;
        }

        else if (collision.gameObject.tag == "AnimCollide")
        {
            transform.parent = collision.gameObject.transform;
            // AnimCollide uses its own flag, isAutoMoveEnter, and leaves isEnter untouched.
            LevelManager.insta.isAutoMoveEnter = true;
        }

        else if (collision.gameObject.tag == "Twister")
        {
            transform.parent = collision.gameObject.transform;
            // Gravity is switched on inside a Twister, and the Twister exit branch does not switch
            // it off.
            gameObject.GetComponent<Rigidbody>().useGravity = true;
            LevelManager.insta.isEnter = true;
        }

        else if(collision.gameObject.tag == "Kinematic")
        {
            // The Rigidbody is kinematic only while inside a Kinematic trigger; the matching exit
            // branch reverts it.
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }
    }

    /// <summary>
    /// Undoes OnTriggerStay per tag: parenting is cleared, and any LevelManager flag set there is
    /// reset to false.
    /// </summary>
    void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.tag == "Movable")
        {
            transform.parent = null;
            LevelManager.insta.isEnter = false;
        }

        else if(collision.gameObject.tag == "AnimLift")
        {
            transform.parent = null;
        }

        else if (collision.gameObject.tag == "AnimLift1")
        {
            transform.parent = null;
        }

        else if (collision.gameObject.tag == "AnimLift2")
        {
            transform.parent = null;
        }


        else if (collision.gameObject.tag == "Lift")
        {
            transform.parent = null;
            LevelManager.insta.isEnter = false;
        }

        else if (collision.gameObject.tag == "AnimCollide")
        {
            transform.parent = null;
            LevelManager.insta.isAutoMoveEnter = false;
        }
        else if (collision.gameObject.tag == "Twister")
        {
            transform.parent = null;
            LevelManager.insta.isEnter = false;
        }

        else if (collision.gameObject.tag == "Kinematic")
        {
            gameObject.GetComponent<Rigidbody>().isKinematic = false;
        }
    }


    /// <summary>
    /// Handles solid contacts, unlike the trigger callbacks above, so the same tag can mean
    /// different things in each.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "CheckPoint")
        {
            // Adds the position on every contact, so touching the same checkpoint twice stores the
            // same position twice.
            LevelManager.insta.checkPoints.Add(collision.gameObject.transform.position);
        }

        else if (collision.gameObject.tag == "GasTank")
        {
            // A solid contact with a gas tank does nothing here; the blast is only handled by the
            // GasTank trigger branch.
            return;
        }

        else if(collision.gameObject.tag == "Plane")
        {
            Debug.Log("Done");
             // Reaching the Plane sets InputManager's isDown, detaches the character from any
             // platform and removes its AgentMove component from this object.
             InputManager.insta.isDown = true;
            transform.parent = null;

            Destroy(gameObject.GetComponent<AgentMove>());
        }

        else if(collision.gameObject.tag == "Container")
        {
            // Same ragdoll sequence as the gas tank, without the explosion effect.
            isBlast = true;
            Destroy(gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>());
            gameObject.GetComponent<Rigidbody>().useGravity = true;
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.GetComponent<Rigidbody>().isKinematic = false;
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            gameObject.GetComponent<ThirdPersonCharacter>().enabled = false;
            gameObject.GetComponent<Rigidbody>().AddExplosionForce(500f, collision.gameObject.transform.position, 10f);
            // Disables this component after the force is applied, as the gas tank branch does; the
            // hammer branch does not.
            gameObject.GetComponent<CarController>().enabled = false;
        }
    }

    /// <summary>
    /// Invoked one second after an AnimLift contact; plays Lift1Down on the same object that
    /// Particle pickups raise with Lift1.
    /// </summary>
    private void PlayLift_1_Anim()
    {
        anim[0].gameObject.GetComponent<Animation>().Play("Lift1Down");
    }

    private void PlayLift_2_Anim()
    {
        anim[1].gameObject.GetComponent<Animation>().Play("Lift2Down");
    }

    private void PlayLift_3_Anim()
    {
        anim[2].gameObject.GetComponent<Animation>().Play("Lift3Down");
    }

    /// <summary>
    /// Shows the win screen and saves progress; a scene outside Puzzle_01 to Puzzle_22 matches no
    /// case and only gets the screen.
    /// </summary>
    public void Win()
    {
        _Win_Screen.SetActive(true);
        // The scene name picks the key suffix, and "Clear_Puzzle" + 7 concatenates to
        // Clear_Puzzle7, so Puzzle_07 stores Clear_Puzzle7 = 1 without the leading zero. Odd
        // puzzles from 1 to 21 also set ShowAlert1 = 1, always with suffix 1, and Puzzle_22 also
        // sets GameFinish = 1.
        switch (SceneManager.GetActiveScene().name)
        {
            case "Puzzle_01":
                PlayerPrefs.SetInt("Clear_Puzzle" + 1, 1);
                PlayerPrefs.SetInt("ShowAlert" + 1, 1);
                break;

            case "Puzzle_02":
                PlayerPrefs.SetInt("Clear_Puzzle" + 2, 1);
                break;

            case "Puzzle_03":
                PlayerPrefs.SetInt("Clear_Puzzle" + 3, 1);
                PlayerPrefs.SetInt("ShowAlert" + 1, 1);
                break;

            case "Puzzle_04":
                PlayerPrefs.SetInt("Clear_Puzzle" + 4, 1);
                break;

            case "Puzzle_05":
                PlayerPrefs.SetInt("Clear_Puzzle" + 5, 1);
                PlayerPrefs.SetInt("ShowAlert" + 1, 1);
                break;

            case "Puzzle_06":
                PlayerPrefs.SetInt("Clear_Puzzle" + 6, 1);
                break;

            case "Puzzle_07":
                PlayerPrefs.SetInt("Clear_Puzzle" + 7, 1);
                PlayerPrefs.SetInt("ShowAlert" + 1, 1);
                break;

            case "Puzzle_08":
                PlayerPrefs.SetInt("Clear_Puzzle" + 8, 1);
                break;

            case "Puzzle_09":
                PlayerPrefs.SetInt("Clear_Puzzle" + 9, 1);
                PlayerPrefs.SetInt("ShowAlert" + 1, 1);
                break;

            case "Puzzle_10":
                PlayerPrefs.SetInt("Clear_Puzzle" + 10, 1);
                break;

            case "Puzzle_11":
                PlayerPrefs.SetInt("Clear_Puzzle" + 11, 1);
                PlayerPrefs.SetInt("ShowAlert" + 1, 1);
                break;

            case "Puzzle_12":
                PlayerPrefs.SetInt("Clear_Puzzle" + 12, 1);
                break;

            case "Puzzle_13":
                PlayerPrefs.SetInt("Clear_Puzzle" + 13, 1);
                PlayerPrefs.SetInt("ShowAlert" + 1, 1);
                break;

            case "Puzzle_14":
                PlayerPrefs.SetInt("Clear_Puzzle" + 14, 1);
                break;

            case "Puzzle_15":
                PlayerPrefs.SetInt("Clear_Puzzle" + 15, 1);
                PlayerPrefs.SetInt("ShowAlert" + 1, 1);
                break;

            case "Puzzle_16":
                PlayerPrefs.SetInt("Clear_Puzzle" + 16, 1);
                break;

            case "Puzzle_17":
                PlayerPrefs.SetInt("Clear_Puzzle" + 17, 1);
                PlayerPrefs.SetInt("ShowAlert" + 1, 1);
                break;

            case "Puzzle_18":
                PlayerPrefs.SetInt("Clear_Puzzle" + 18, 1);
                break;

            case "Puzzle_19":
                PlayerPrefs.SetInt("Clear_Puzzle" + 19, 1);
                PlayerPrefs.SetInt("ShowAlert" + 1, 1);
                break;

            case "Puzzle_20":
                PlayerPrefs.SetInt("Clear_Puzzle" + 20, 1);
                break;

            case "Puzzle_21":
                PlayerPrefs.SetInt("Clear_Puzzle" + 21, 1);
                PlayerPrefs.SetInt("ShowAlert" + 1, 1);
                break;

            case "Puzzle_22":
                PlayerPrefs.SetInt("Clear_Puzzle" + 22, 1);
                PlayerPrefs.SetInt("GameFinish", 1);
                break;
        }
    }

    /// <summary>
    /// Rewrites the label only when the current scene's puzzle was cleared before. GetInt returns 0
    /// for a missing key, so a never-cleared puzzle keeps whatever level_text already shows.
    /// </summary>
    public void Change_Text()
    {
        switch (SceneManager.GetActiveScene().name)
        {
            case "Puzzle_01":
                // Each case differs only in its key: Puzzle_01 reads Clear_Puzzle1 written by Win
                // and, if it is 1, sets Text1 to NEXT, Text2 to LEVEL and Text3 to an empty
                // string.
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 1) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3",string.Empty, true);
                }
                break;


            case "Puzzle_02":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 2) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_03":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 3) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_04":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 4) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_05":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 5) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_06":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 6) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_07":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 7) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_08":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 8) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_09":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 9) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_10":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 10) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_11":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 11) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_12":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 12) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_13":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 13) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_14":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 14) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_15":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 15) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_16":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 16) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_17":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 17) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_18":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 18) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_19":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 19) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_20":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 20) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_21":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 21) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;


            case "Puzzle_22":
                if (PlayerPrefs.GetInt("Clear_Puzzle" + 22) == 1)
                {
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text1", "NEXT", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text2", "LEVEL", true);
                    level_text.GetComponent<I2.Loc.LocalizationParamsManager>().SetParameterValue("Text3", string.Empty, true);
                }
                break;
        }
    }

    /// <summary>
    /// Invoked one second after the win contact. It looks the NavMeshAgent up again by type, so
    /// that component must still exist at that moment.
    /// </summary>
    public void Stop_Agent()
    {
        gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
    }

    /// <summary>
    /// Invoked 3.8 seconds after the win contact; calls Show_I on the shared
    /// GoogleMobileAdsDemoScript instance.
    /// </summary>
    void Interetial_Show()
    {
        GoogleMobileAdsDemoScript.Instance.Show_I();
    }
}
