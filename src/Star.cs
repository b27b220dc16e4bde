/*
 * A collectible star pulses in size until the ball enters its trigger. It then plays a collect
 * animation, tells the game manager a star was collected and removes itself. Start launches the
 * pulse loop and looks up both managers. OnTriggerEnter stops that loop before starting the
 * collect sequence, so the two scale animations never run together.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Star : MonoBehaviour
{
	public bool isStarCollected;
	
	private GameManager gameManager;
	private LevelManager levelManager;

	public virtual void Start ()
	{
		StartCoroutine_Auto(AnimateStar());
		gameManager = (GameManager)FindObjectOfType(typeof(GameManager));
		levelManager = (LevelManager)FindObjectOfType(typeof(LevelManager));
	}

	public virtual void Update ()
	{
	}

	public virtual IEnumerator AnimateStar ()
	{
		while (true) {
			// Halving and then doubling the scale over equal half-second steps brings it back to
			// its starting size each cycle, so the pulse does not drift.
			iTween.ScaleBy(gameObject, new Vector3(0.5f, 0.5f, 0.5f), 0.5f);
			yield return new WaitForSeconds(0.5f);
			iTween.ScaleBy(gameObject, new Vector3(2, 2, 2), 0.5f);
			yield return new WaitForSeconds(0.5f);
		}
	}

	public virtual IEnumerator AnimateCollectStar ()
	{
		GetComponent<AudioSource>().Play();
		iTween.ScaleBy(gameObject, new Vector3(4, 4, 4), 0.35f);
		yield return new WaitForSeconds(0.35f);
		iTween.ScaleTo(gameObject, Vector3.zero, 1);
		iTween.RotateBy(gameObject, new Vector3(0, 1, 0), 1);
		
		if (levelManager) {
			iTween.MoveTo(gameObject, levelManager.transform.position, 1);
		}
		else {
			iTween.MoveTo(gameObject, new Vector3(0, 0, 0), 1);
		}

		yield return new WaitForSeconds(1);
		gameObject.transform.GetComponent<Renderer>().enabled = false;
		yield return new WaitForSeconds(3);
		Destroy(gameObject);
	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name != "Ball") {
			return;
		}

		// The flag lets a star be collected only once, even if the ball re-enters the trigger
		// during the roughly 4.35-second collect sequence.
		if (!isStarCollected) {
			isStarCollected = true;
			StopAllCoroutines();
			StartCoroutine(AnimateCollectStar());
			if (gameManager) { gameManager.SendMessage("CollectStar"); }
		}
	}
}
