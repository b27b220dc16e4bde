/*
 * Draws a three-page level picker of 30 buttons with immediate-mode GUI, 10 per page in a
 * three-column grid. Every button is offset horizontally by guiOffset. The arrow buttons change
 * pageNumber and tween guiOffset to −Screen.width × pageNumber through iTween, whose update
 * callback is changeValues. Completed levels and the current level are green, styled by star
 * count, and load their scene when pressed. All other levels are red and do nothing. Escape
 * returns to the main menu.
 */
using UnityEngine;

[System.Serializable]
public class LevelSelect : MonoBehaviour
{
    public GUIStyle greenStyle;
    public GUIStyle greenOneStyle;
    public GUIStyle greenTwoStyle;
    public GUIStyle greenThreeStyle;
    public GUIStyle navBtnStyle;
    public GUIStyle redStyle;
    public AudioClip buttonSound;
    int pageNumber;
    bool isNextButtonVisible;
    bool isPrevButtonVisible;
    float backButtonPressStartTime;
    public float guiOffset;
    public float prevOffsetValue;

    // Use this for initialization
    public virtual void Start ()
    {
        pageNumber = 0;
        isNextButtonVisible = true;
        isPrevButtonVisible = false;

        greenStyle.fontSize = Screen.width/12;
        greenOneStyle.fontSize = Screen.width/12;
        greenTwoStyle.fontSize = Screen.width/12;
        greenThreeStyle.fontSize = Screen.width/12;
        navBtnStyle.fontSize = Screen.width/12;
        redStyle.fontSize = Screen.width/12;

        // Saves 1 when the key is missing, so level 1 is unlocked on a fresh install.
        if(!PlayerPrefs.HasKey("CurrentLevel"))
            PlayerPrefs.SetInt("CurrentLevel", 1);
    }

    // Update is called once per frame
    public virtual void Update ()
    {
        if(Input.GetKey(KeyCode.Escape) )
        {
            // While Escape is held, the main menu load is repeated only after more than 0.1
            // seconds of real time since the last one.
            if(Time.realtimeSinceStartup - backButtonPressStartTime < 0.1f)
                return;
            backButtonPressStartTime = Time.realtimeSinceStartup;
            Application.LoadLevel("Main Menu");
        }
    }

    public virtual void OnGUI()
    {
        //For Computing Div Offsets
        int buttonWidth = Screen.width/5;
        int yMiddle = Screen.height/8;
        // For example, a 1080-pixel-high screen gives yMiddle 135 and yDiv 160.
        int yDiv = (int) (Screen.height/6.75f);

        int i = 0;
        int j = 0;

        for (int x = 0; x < 30; x++)
        {
            // i is the page and j is the slot on it. For x = 14, the page is 1 and the slot is 4,
            // giving column 4 % 3 = 1 and row 4 / 3 = 1. Slot 9 falls on row 3, column 0, the row
            // the arrows use.
            i = x/10;
            j = x%10;

            // A level is unlocked when its completed flag is 1 or when it equals the saved
            // CurrentLevel.
            if(PlayerPrefs.GetInt("Completed Level " + (x+1)) == 1 || PlayerPrefs.GetInt("CurrentLevel") == (x+1))
            {
                // A missing star key reads as 0. Zero and any count outside 1 to 3 keep the plain
                // green style.
                int numberOfStars = PlayerPrefs.GetInt("Level" + (x+1).ToString() + "Stars");
                GUIStyle styleToApply = greenStyle;
                if(1 == numberOfStars)
                    styleToApply = greenOneStyle;
                else if(2 == numberOfStars)
                    styleToApply = greenTwoStyle;
                else if (3 == numberOfStars)
                    styleToApply = greenThreeStyle;
                if ( GUI.Button(new Rect(guiOffset + Screen.width* i + Screen.width * ((j%3) + 1)/4 - buttonWidth/2, yMiddle +  j/3 * yDiv, buttonWidth, buttonWidth), (x+1).ToString(), styleToApply))
                {
                    GetComponent<AudioSource>().PlayOneShot(buttonSound);
                    Application.LoadLevel("Level " +  (x+1).ToString());
                }
            }
            else
                GUI.Button(new Rect(guiOffset + Screen.width* i + Screen.width * ((j%3) + 1)/4 - buttonWidth/2, yMiddle +  j/3 * yDiv, buttonWidth, buttonWidth), (x+1).ToString(), redStyle);

            //For Previous Button
            if(isPrevButtonVisible)
                if ( GUI.Button(new Rect(Screen.width* 2/4 - buttonWidth/2, yMiddle + 3 * yDiv, buttonWidth, buttonWidth), "←", navBtnStyle))
            {
                // After the decrement, page 0 hides the previous arrow and page 1 shows both
                // arrows.
                if(pageNumber > 0)
                    pageNumber--;

                //After pagenumber has bee decremented do checks to display the next and previous buttons
                if(pageNumber == 0)
                {
                    isPrevButtonVisible = false;
                    isNextButtonVisible = true;
                }
                if(pageNumber == 1)
                {
                    isPrevButtonVisible = true;
                    isNextButtonVisible = true;
                }
                // The offset tweens from its current value over 0.25 seconds. For example, going
                // back to page 1 on an 800-pixel-wide screen targets −800.
                prevOffsetValue = guiOffset;
                iTween.ValueTo(gameObject, iTween.Hash("from", prevOffsetValue, "to", -Screen.width*pageNumber, "time", 0.25f, "onupdate", "changeValues"));
            }
            //For Next Button
            if(isNextButtonVisible)
                if ( GUI.Button(new Rect(Screen.width* 3/4 - buttonWidth/2, yMiddle + 3 * yDiv, buttonWidth, buttonWidth), "→", navBtnStyle))
            {
                // pageNumber stops at 2, the last of the three pages. On page 2 the next arrow is
                // hidden.
                if(pageNumber < 2)
                    pageNumber++;

                //After pagenumber has bee incremented do checks to display the next and previous buttons
                if(pageNumber == 0)
                {
                    isPrevButtonVisible = false;
                    isNextButtonVisible = true;
                }
                else if(pageNumber == 2)
                {
                    isPrevButtonVisible = true;
                    isNextButtonVisible = false;
                }
                else
                {
                    isPrevButtonVisible = true;
                    isNextButtonVisible = true;
                }
                prevOffsetValue = guiOffset;
                // On an 800-pixel-wide screen, moving to page 2 slides the offset to −1600.
                iTween.ValueTo(gameObject, iTween.Hash("from", prevOffsetValue, "to", (-Screen.width*pageNumber), "time", 0.25f, "onupdate", "changeValues"));
            }

        }
    }

    /// <summary>
    /// Called by iTween's onupdate with each interpolated value, so the buttons slide as the tween
    /// runs.
    /// </summary>
    public virtual void changeValues(float newValue)
    {
        guiOffset = newValue;
    }
}
