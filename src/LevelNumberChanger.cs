/*
 * Updates a level label when this object's 2D trigger enters a tagged collider. The tag "Trigger"
 * maps to level 1, and each "TriggerN" up to "Trigger21" maps to level N+1. For a match, the
 * method writes the plain text "Level n" and then sets the localization parameters T1 to "Level"
 * and T2 to the number, so the localized term can show the same label in other languages.
 * Colliders with any other tag leave the label unchanged.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class LevelNumberChanger : MonoBehaviour
{
    /// <summary>
    /// This Text must carry a LocalizationParamsManager, because every matching branch calls
    /// GetComponent on it and would throw without one.
    /// </summary>
    public Text level_Text;


    /// <summary>
    /// The tests compare exact tag strings in order, and only the first match runs, so one entry
    /// sets at most one level. The same label is rewritten each time that trigger is entered again.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Trigger")
        {
            // The plain text gives the label a readable value before the localization parameters
            // are applied.
            level_Text.text = "Level 1";
            // T1 holds the word for the label and is the same in every branch. Only T2 differs.
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            // T2 carries the level number as a string. The localization component substitutes it
            // into its translated term.
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "1");

        }
        else if (collision.gameObject.tag == "Trigger1")
        {
            // Numbering is offset by one: "Trigger1" shows level 2, "Trigger2" shows level 3, and
            // so on.
            level_Text.text = "Level 2";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "2");

        }
        else if (collision.gameObject.tag == "Trigger2")
        {
            level_Text.text = "Level 3";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "3");

        }
        else if (collision.gameObject.tag == "Trigger3")
        {
            level_Text.text = "Level 4";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "4");

        }
        else if (collision.gameObject.tag == "Trigger4")
        {
            level_Text.text = "Level 5";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "5");

        }
        else if (collision.gameObject.tag == "Trigger5")
        {
            level_Text.text = "Level 6";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "6");

        }
        else if (collision.gameObject.tag == "Trigger6")
        {
            level_Text.text = "Level 7";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "7");

        }
        else if (collision.gameObject.tag == "Trigger7")
        {
            level_Text.text = "Level 8";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "8");

        }
        else if (collision.gameObject.tag == "Trigger8")
        {
            level_Text.text = "Level 9";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "9");

        }
        else if (collision.gameObject.tag == "Trigger9")
        {
            // "Trigger9" gives the first two-digit label, "Level 10". The text and T2 take the
            // number as written, without padding.
            level_Text.text = "Level 10";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "10");

        }
        else if (collision.gameObject.tag == "Trigger10")
        {
            level_Text.text = "Level 11";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "11");

        }
        else if (collision.gameObject.tag == "Trigger11")
        {
            // Example: a collider tagged "Trigger11" sets the text to "Level 12" and T2 to "12".
            level_Text.text = "Level 12";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "12");

        }
        else if (collision.gameObject.tag == "Trigger12")
        {
            level_Text.text = "Level 13";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "13");

        }
        else if (collision.gameObject.tag == "Trigger13")
        {
            level_Text.text = "Level 14";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "14");

        }
        else if (collision.gameObject.tag == "Trigger14")
        {
            level_Text.text = "Level 15";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "15");

        }
        else if (collision.gameObject.tag == "Trigger15")
        {
            level_Text.text = "Level 16";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "16");

        }
        else if (collision.gameObject.tag == "Trigger16")
        {
            level_Text.text = "Level 17";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "17");

        }
        else if (collision.gameObject.tag == "Trigger17")
        {
            level_Text.text = "Level 18";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "18");

        }
        else if (collision.gameObject.tag == "Trigger18")
        {
            level_Text.text = "Level 19";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "19");

        }
        else if (collision.gameObject.tag == "Trigger19")
        {
            // "Trigger19" maps to 20, following the same rule of tag suffix plus one.
            level_Text.text = "Level 20";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "20");

        }
        else if (collision.gameObject.tag == "Trigger20")
        {
            level_Text.text = "Level 21";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "21");

        }
        else if (collision.gameObject.tag == "Trigger21")
        {
            // "Trigger21" is the last tag handled, giving level 22. Higher suffixes fall through
            // all branches and change nothing.
            level_Text.text = "Level 22";
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T1", "Level");
            level_Text.GetComponent<LocalizationParamsManager>().SetParameterValue("T2", "22");

        }

    }
}
