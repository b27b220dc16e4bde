/*
 * While the ball rests on this switch, the target slides left at two units per second until it
 * reaches a limit that depends on the target's name. Only the ball sets the flag on entry, but any
 * collision exit clears it. A target named Gate also spins four wheels, but only when all four are
 * assigned.
 */
using UnityEngine;

[System.Serializable]
public class SwitchMoveLeft : MonoBehaviour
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
			if (target.name == "Target")
			{
				// Movement stops once local x falls below -5. At a deltaTime of 0.02, each frame
				// moves 0.04 units, so the target can pass the limit by up to one step.
				if (target.transform.localPosition.x >= -5)
				{
					target.transform.Translate(Vector3.left * Time.deltaTime * 2);
				}
			}
			
			if (target.name == "Level Manager")
			{
				if (target.transform.localPosition.x >= -10)
				{
					target.transform.Translate(Vector3.left * Time.deltaTime * 2);
				}
			}
			
			if (target.name == "Gate")
			{
				if (target.transform.localPosition.z >= -5.840706f)
				{
					target.transform.Translate(Vector3.left * Time.deltaTime * 2);
					
					if (wheel1 && wheel2 && wheel3 && wheel4)
					{
						wheel1.Rotate(Vector3.down * Time.deltaTime * 100);
						wheel2.Rotate(Vector3.down * Time.deltaTime * 100);
						wheel3.Rotate(Vector3.down * Time.deltaTime * 300);
						wheel4.Rotate(Vector3.down * Time.deltaTime * 300);
					}
				}
			}
			
		}
	}

	public virtual void OnCollisionEnter (Collision collision)
	{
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
