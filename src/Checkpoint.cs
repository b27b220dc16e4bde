/*
 * Acts as a one-shot checkpoint: when the object named Ball hits it, each red wall is sent this
 * position as the ball's new origin, then the checkpoint shrinks and is destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Checkpoint : MonoBehaviour {

	bool isCollisionDetected = false;
	public Transform[] redWalls;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	public virtual IEnumerator OnCollisionEnter(Collision collision) {

		if (collision.collider.gameObject.name == "Ball") {
			if (!isCollisionDetected) {
				isCollisionDetected = true;
				this.GetComponent<AudioSource>().Play();
				this.transform.GetComponent<Collider> ().enabled = false;
				iTween.ScaleTo(this.gameObject, Vector3.zero, 0.25f);
				for (int i = 0; i < redWalls.Length; i++) {
					redWalls[i].SendMessage("UpdateOriginalBallPosition", this.transform.position);
				}
				// The half-second wait lets the 0.25-second shrink finish before destruction.
				yield return new WaitForSeconds (0.5f);
				Destroy(this.gameObject);
			}
		}
	}
}
