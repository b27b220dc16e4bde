/*
 * Opens the level with a camera fly-in: from a straight-down view at height 5, the camera glides
 * back to its scene position over five seconds.
 */
using UnityEngine;

[System.Serializable]
public class CameraAnimation : MonoBehaviour {

	public Vector3 originalCameraPos;

	// Use this for initialization
	public virtual void Start () {
		// Captured before the height change below, since it is the tween's target.
		originalCameraPos = this.transform.position;

		this.transform.localEulerAngles = new Vector3(90, 180, 0);

		int startHeight = 5;
		this.transform.position = new Vector3 (this.transform.position.x, startHeight, this.transform.position.z);

		iTween.MoveTo(this.gameObject, originalCameraPos, 5);
		iTween.RotateBy (this.gameObject, new Vector3(0, 0, .5f), 5);
	}

	// Update is called once per frame
	public virtual void Update () {
	
	}
}
