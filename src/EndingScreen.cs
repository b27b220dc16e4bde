using UnityEngine;

[System.Serializable]
public class EndingScreen : MonoBehaviour {

	public GameObject instructions;

	// Use this for initialization
	public virtual void Start () {

	}

	public virtual void OnEnable() {
		// Instructions are optional; when unset, enabling the screen hides nothing.
		if (instructions)
			instructions.SetActive (false);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
