/*
 * Tilts the camera to follow the gravity vector. It waits 5.25 seconds, then eases into the first
 * pose over a quarter second. After that it sets the angles directly on every physics step until
 * StopTilting levels the camera and halts it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TiltCam : MonoBehaviour
{
	private bool isGameOver;
	private bool isStartedTiliting;
	
	public virtual IEnumerator Start ()
	{
		yield return new WaitForSeconds(5.25f);
		transform.localEulerAngles = new Vector3(0, 0, 0);
		iTween.RotateTo(gameObject, new Vector3(Physics.gravity.z / 30, Physics.gravity.x / 100, -Physics.gravity.x / 30), 0.25f);
		yield return new WaitForSeconds(0.25f);
		isStartedTiliting = true;
	}

	public virtual void FixedUpdate ()
	{
		if (!isGameOver)
		{
			if (isStartedTiliting)
			{
				transform.localEulerAngles = new Vector3(Physics.gravity.z / 30, Physics.gravity.x / 100, -Physics.gravity.x / 30);
			}
		}
	}

	public virtual void StopTilting ()
	{
		transform.localEulerAngles = new Vector3(0, 0, 0);
		isGameOver = true;
	}
}
