/*
 * Checks the world y of eight objects against a band for each on every frame, and paints button
 * green when all eight match and red otherwise. The flags are recomputed from scratch each frame,
 * so nothing is latched: moving a matched object out of its band turns the button red again.
 */
using UnityEngine;

public class PuzzleChecker : MonoBehaviour
{
    /// <summary>
    /// Needs at least eight entries; indices 0, 4, 5 and 7 must reach y 3.2 or more, while indices
    /// 1, 2, 3 and 6 must sit strictly inside 1.33 to 1.83.
    /// </summary>
    public GameObject[] objects;

    bool isFirstSet;
    bool isSecondSet;
    bool isThirdSet;
    bool isFourthSet;
    bool isFifthSet;
    bool isSixthSet;
    bool isSeventhSet;
    bool isEighthSet;

    public GameObject button;
    public Material green;
    public Material red;

    private void Update()
    {
        //*******************************************First Button*****************************************

        if (objects[0].transform.position.y >= 3.2f)
        {
            isFirstSet = true;
        }
        else
        {
            isFirstSet = false;
        }

        //*************************************Second Button*********************************************

        if (objects[1].transform.position.y > 1.33f && objects[1].transform.position.y < 1.83f)
        {
            isSecondSet = true;
        }
        else
        {
            isSecondSet = false;
        }

        //*************************************Third Button*********************************************
        if (objects[2].transform.position.y > 1.33f && objects[2].transform.position.y < 1.83f)
        {
            isThirdSet = true;
        }
        else
        {
            isThirdSet = false;
        }

        //*************************************Fourth Button*********************************************
        if (objects[3].transform.position.y > 1.33f && objects[3].transform.position.y < 1.83f)
        {
            isFourthSet = true;
        }
        else
        {
            isFourthSet = false;
        }

        //***********************************************Fifth Button***************************************

        if (objects[4].transform.position.y >= 3.2f)
        {
            isFifthSet = true;
        }
        else
        {
            isFifthSet = false;
        }

        //*************************************Sixth Button*********************************************

        if (objects[5].transform.position.y >= 3.2f)
        {
            isSixthSet = true;
        }
        else
        {
            isSixthSet = false;
        }

        //*************************************Seventh Button*********************************************

        if (objects[6].transform.position.y > 1.33f && objects[6].transform.position.y < 1.83f)
        {
            isSeventhSet = true;
        }
        else
        {
            isSeventhSet = false;
        }

        //*************************************Eighth Button*********************************************

        if (objects[7].transform.position.y >= 3.2f)
        {
            isEighthSet = true;
        }
        else
        {
            isEighthSet = false;
        }

        //************************************Button State******************

        if (isFirstSet && isSecondSet && isThirdSet && isFourthSet && isFifthSet && isSixthSet && isSeventhSet && isEighthSet)
        {
            // The material is reassigned on every frame whether or not the result changed, and
            // button needs a MeshRenderer.
            button.GetComponent<MeshRenderer>().material = green;
        }
        else
        {
            button.GetComponent<MeshRenderer>().material = red;
        }
    }

 }
