/*
 * Each time the ball collides with this switch, the target turns a quarter revolution about y over
 * one second. iTween's RotateBy counts in whole turns, so 0.25 is 90 degrees, and repeated hits
 * add further quarter turns.
 */
using UnityEngine;

[System.Serializable]
public class SwitchRotate : MonoBehaviour
{
	private bool inCollision;
	public GameObject target;

	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
	}

	public virtual void OnCollisionEnter (Collision collision)
	{
		Debug.Log(collision.collider.name);
		if (collision.collider.name == "Ball")
		{
			Debug.Log("In Collision");
			inCollision = true;
			
			if (target) iTween.RotateBy(target, new Vector3(0, 0.25f, 0), 1);
		}
	}

	public virtual void OnCollisionExit ()
	{
		Debug.Log("Collision Exit");
		inCollision = false;
	}
}
