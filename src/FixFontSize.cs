using UnityEngine;

[System.Serializable]
public class FixFontSize : MonoBehaviour {

	public int divisionFactor = 18;

	// Use this for initialization
	public virtual void Start () {
		// Font scales with screen width, so 720 pixels over 18 gives size 40.
		this.gameObject.GetComponent<GUIText> ().fontSize = Screen.width / divisionFactor;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
