/*
 * Shows the messages one at a time on a GUIText, forever. Each message fades in over fadeDuration,
 * holds for 2 seconds, fades out over half of fadeDuration and stays hidden for 2 seconds. The
 * index then advances and wraps back to 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Instructions : MonoBehaviour
{
    public float fadeDuration = 1;
    public string[] messages;
    public int index;

    // Use this for initialization
    public virtual void Start ()
    {
        index = 0;	
        // The font size scales with screen width, for example 40 on an 800-pixel-wide screen.
        gameObject.GetComponent<GUIText>().fontSize = Screen.width/20;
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
            yield return new WaitForSeconds(2);
            yield return StartCoroutine(Fade(1, 0, fadeDuration/2));
            yield return new WaitForSeconds(2);
            index++;
            // The index wraps after the last message. An empty array fails on the first read,
            // because index 0 is already out of range.
            if(index == messages.Length)
                index = 0;
        }
    }

    public virtual IEnumerator Fade(float startLevel, float endLevel, float time) {
        // t rises from 0 by frame time divided by time, so the alpha moves from startLevel toward
        // endLevel over about time seconds. The alpha is set before t is advanced, so the last
        // value written is the lerp at the last t below 1.
        float speed = 1.0f / time;
        float t = 0;
 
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
