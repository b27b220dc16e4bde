using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ball : MonoBehaviour {

	public float maxBallSpeed = 15f;
	public Vector3 originalScale, originalPosition;

	
	// Use this for initialization
	public virtual IEnumerator Start () {
		// Holds the ball still for four seconds while the camera sweep runs.
		transform.GetComponent<Rigidbody> ().isKinematic = true;
		yield return new WaitForSeconds(4);
		transform.GetComponent<Rigidbody> ().isKinematic = false;
		// The spawn point and scale are recorded only after the hold, so they reflect where the
		// ball sits once released.
		originalPosition = transform.position;
		originalScale = transform.localScale;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Changes ball audio pitch according to velocity
		float pitch = this.GetComponent<Rigidbody> ().velocity.magnitude / 10;
		// Pitch is speed over ten, so 5 units per second gives 0.5; the clamp keeps it in 0.1 to
		// 4.
		this.GetComponent<AudioSource>().pitch = Mathf.Clamp(pitch, 0.1f, 4f);
	}

	public virtual void FixedUpdate() {
		// The cap is skipped while kinematic so it never touches the held ball during the start
		// hold.
		if (!this.GetComponent<Rigidbody> ().isKinematic) 	// !Start()
			// Limits velocity to max ball speed
			this.GetComponent<Rigidbody> ().velocity = Vector3.ClampMagnitude (this.GetComponent<Rigidbody> ().velocity, maxBallSpeed);
	}

	public virtual void OnCollisionEnter(Collision collision) {
	}
}
