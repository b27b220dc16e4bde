/*
 * Shows the game manager's collected star count out of three in this object's GUIText, refreshed
 * every frame.
 */
using UnityEngine;

[System.Serializable]
public class StarsValue : MonoBehaviour
{
	private GameManager gameManager;
	
	public virtual void Start ()
	{
		gameManager = (GameManager)FindObjectOfType(typeof(GameManager));
	}

	public virtual void Update ()
	{
		gameObject.GetComponent<GUIText>().text = gameManager.starsCollected + "/3";
	}
}
