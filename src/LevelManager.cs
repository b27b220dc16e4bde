/*
 * Handles a level's goal. On Start it looks up the ball, an optional Facebook object and the
 * GameManager, and saves this level as CurrentLevel. The ball's first collision plays a sound,
 * sends the level to the Facebook object, pulls the ball onto the goal and shrinks it, then
 * reports LevelCompleted to the GameManager.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelManager : MonoBehaviour
{
    public int currentLevel = 0;
    GameObject ball;
    bool isCollisionDetected;
    GameManager gameManager;
    GameObject facebook;
    // Use this for initialization
    public virtual void Start ()
    {
        ball = GameObject.Find("Ball");
        facebook = GameObject.Find("Facebook");

        gameManager = (GameManager) GameObject.FindObjectOfType (typeof(GameManager));
        // Saved under "CurrentLevel", the key the level picker checks to unlock a level's button.
        PlayerPrefs.SetInt("CurrentLevel", currentLevel);
    }

    // Update is called once per frame
    public virtual void Update ()
    {
	
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        Debug.Log(collision.collider.name);
        // The flag never resets, so later hits during the animation do not restart it or resend
        // the messages.
        if(!isCollisionDetected)
        {
            if(collision.collider.name == "Ball")
            {
                Debug.Log("Collision Detected");
                if(facebook)
                    facebook.SendMessage("PublishActionToFacebook", currentLevel);
                isCollisionDetected = true;
                StartCoroutine(DoFinalAnimationAndLoadNextLevel());
            }
        }


    }


    public virtual IEnumerator DoFinalAnimationAndLoadNextLevel()
    {
        GetComponent<AudioSource>().Play();

        // The ball's Rigidbody is made kinematic so physics no longer moves it while the tweens
        // run.
        ball.transform.GetComponent<Rigidbody>().isKinematic = true;
        iTween.MoveTo(ball, gameObject.transform.position, 0.5f);
        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(ball, Vector3.zero, 0.5f);
        yield return new WaitForSeconds(0.5f);
        // Sent about 1 second after the hit, once both half-second tweens have finished.
        gameManager.SendMessage("LevelCompleted", currentLevel);
        
    }
}
