/*
 * Mirrors the left-moving switch. While the ball touches it, a named target slides right at two
 * units per second up to a per-name limit, and a gate also spins its wheels. It logs the target's
 * world z every frame and the name of every collider that hits it.
 */
using UnityEngine;

[System.Serializable]
public class SwitchMoveRight : MonoBehaviour
{
	private bool inCollision;
	public GameObject target;
	public float upperLimit;
	public Transform wheel1;
	public Transform wheel2;
	public Transform wheel3;
	public Transform wheel4;

	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		if (inCollision && target)
		{
			Debug.Log(target.transform.position.z);

			if (target.name == "Target")
			{
				// The target stops only after x exceeds 5, so it can overshoot by one frame's
				// step, for example 0.04 units at a deltaTime of 0.02.
				if (target.transform.localPosition.x <= 5)
				{
					target.transform.Translate(Vector3.right * Time.deltaTime * 2);
				}
			}

			if (target.name == "Level Manager")
			{
				if (target.transform.localPosition.x <= 10)
				{
					target.transform.Translate(Vector3.right * Time.deltaTime * 2);
				}
			}

			if (target.name == "Gate")
			{
				if (target.transform.localPosition.z <= 5.699162f)
				{
					target.transform.Translate(Vector3.right * Time.deltaTime * 2);
					
					if (wheel1 && wheel2 && wheel3 && wheel4)
					{
						// Wheels 3 and 4 turn three times as fast as wheels 1 and 2, at 300
						// against 100 degrees per second.
						wheel1.Rotate(Vector3.up * Time.deltaTime * 100);
						wheel2.Rotate(Vector3.up * Time.deltaTime * 100);
						wheel3.Rotate(Vector3.up * Time.deltaTime * 300);
						wheel4.Rotate(Vector3.up * Time.deltaTime * 300);
					}
				}
			}
		}
	}

	public virtual void OnCollisionEnter (Collision collision)
	{
		Debug.Log(collision.collider.name);
		if (collision.collider.name == "Ball")
		{
			Debug.Log("In Collision");
			inCollision = true;
		}
	}

	public virtual void OnCollisionExit ()
	{
		Debug.Log("Collision Exit");
		inCollision = false;
	}
}
