using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameManager : MonoBehaviour
{
	public int starsCollected;
	public GameObject endingScreen;

	public virtual void CollectStar ()
	{
		starsCollected++;
	}

	public virtual IEnumerator LevelCompleted (int level)
	{
		PlayerPrefs.SetInt("Completed Level " + level, 1);
		// Keeps the best star count of all runs of this level.
		if (starsCollected > PlayerPrefs.GetInt("Level" + level + "Stars"))
			PlayerPrefs.SetInt("Level" + level + "Stars", starsCollected);

		TiltMaze tiltMaze = (TiltMaze)FindObjectOfType(typeof(TiltMaze));
		TiltCam tiltCam = (TiltCam)FindObjectOfType(typeof(TiltCam));
		if (tiltMaze) { tiltMaze.StopTilting(); }
		if (tiltCam) { tiltCam.StopTilting(); }
		if (endingScreen) { endingScreen.SetActive(true); }

		yield return new WaitForSeconds(3);
		// Level 30 is the last one the level select offers.
		if (level < 30)
			Application.LoadLevel("Level " + (level + 1));
		else
			Application.LoadLevel("Main Menu");
	}
}
