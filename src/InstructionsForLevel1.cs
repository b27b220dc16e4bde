/*
 * Shows instruction messages on a GUIText in an endless fade-in, hold, fade-out loop. Before the
 * loop starts, it reads the saved control preference and, for reversed controls, rewrites the
 * first two messages with joystick text. The font scales to a twentieth of the screen width.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class InstructionsForLevel1 : MonoBehaviour
{
    public float fadeDuration = 1;
    public string[] messages;
    public int index;

    // Use this for initialization
    public virtual void Start ()
    {
        index = 0;	
        gameObject.GetComponent<GUIText>().fontSize = Screen.width/20;
        bool isReverseControl;
        // PlayerPrefs returns 0 for a missing key. Only a stored value of 2 selects reversed
        // controls; 1, 0 or any other value keeps the default messages.
        if(PlayerPrefs.GetInt("ControlPreference") == 1)
        {
            isReverseControl = false;
        }
        else if(PlayerPrefs.GetInt("ControlPreference") == 2)
        {
            isReverseControl = true;
        }
        else
        {
            isReverseControl = false;
        }
        if(isReverseControl)
        {
            Debug.Log("YES");
            // The serialized array is overwritten in place, so messages must already have at least
            // two entries here.
            messages[0] = "Touch anywhere on the screen\nto activate the joystick";
            messages[1] = "Swipe from the initial position\nin the direction you want the ball to move";
        }
        StartCoroutine(ShowInstructions());
    }

    // Update is called once per frame
    public void Update ()
    {
	
    }

    public virtual IEnumerator ShowInstructions()
    {
        while(true)
        {
            gameObject.GetComponent<GUIText>().text = messages[index];
            yield return StartCoroutine(Fade(0, 1, fadeDuration));
            // The holds here are 3 seconds. Each message therefore takes 1.5 × fadeDuration + 6
            // seconds, which is 7.5 seconds with the default fadeDuration of 1.
            yield return new WaitForSeconds(3);
            yield return StartCoroutine(Fade(1, 0, fadeDuration/2));
            yield return new WaitForSeconds(3);
            index++;
            if(index == messages.Length)
                index = 0;
        }
    }

    public virtual IEnumerator Fade(float startLevel, float endLevel, float time) {
        float speed = 1.0f / time;
        float t = 0;
 
        // If time is 0, speed becomes infinite, so one frame at startLevel is written and the loop
        // then ends.
        while (t < 1.0)
        {
            float blend = Mathf.Lerp(startLevel, endLevel, t);
            Color color = GetComponent<GUIText>().material.color;
            color.a = blend;
            GetComponent<GUIText>().material.color = color;
            yield return null;
            t += Time.deltaTime * speed;
        }
    }
}
