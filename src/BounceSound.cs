using UnityEngine;

// Changes pitch of rubber ball audio
[System.Serializable]
public class BounceSound : MonoBehaviour {

	private GameObject ball;

	// Use this for initialization
	public virtual void Start () {
		ball = GameObject.Find ("Ball");
		// The audio source is added at runtime, so this object needs none in the scene.
		this.gameObject.AddComponent(typeof(AudioSource));
		this.GetComponent<AudioSource>().playOnAwake = false;
		this.GetComponent<AudioSource>().clip  = Resources.Load("Bounce") as AudioClip;
		this.GetComponent<AudioSource>().Stop();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Speed over twenty plus one, so 20 units per second gives pitch 2; clamped to 1 to 4.
		float pitch = 1 + ball.transform.GetComponent<Rigidbody>().velocity.magnitude / 20;
		this.GetComponent<AudioSource>().pitch = Mathf.Clamp(pitch, 1f, 4f);
	}

	// Play audio on bounce
	public virtual void OnCollisionEnter(Collision collision) {
		// Plays on every contact, restarting the clip if it is already playing.
		this.GetComponent<AudioSource>().Play();
	}
}
