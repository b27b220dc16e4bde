using UnityEngine;

[System.Serializable]
public class Bullet : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	public virtual void OnCollisionEnter(Collision collision) {

		// Removes the bullet on its first contact with anything.
		Destroy (this.gameObject);

	}
}
