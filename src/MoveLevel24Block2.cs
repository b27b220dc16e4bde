/*
 * Moves this block along its own forward direction at 10 units per second while the ball touches
 * it. It stops once its local z is no longer below 3, or when any contact ends.
 */
using UnityEngine;

[System.Serializable]
public class MoveLevel24Block2 : MonoBehaviour
{
    bool inCollision;
	// Use this for initialization
	public virtual void Start ()
    {
	
    }
	
	// Update is called once per frame
	public virtual void Update ()
    {
        if(inCollision)
        {
            // The limit uses the position relative to the parent, and it is checked before each
            // step, so the block can pass 3 by one frame's movement.
            if(transform.localPosition.z < 3)
                transform.Translate(Vector3.forward * Time.deltaTime * 10);
        }

    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if(collision.collider.name == "Ball")
        {
            Debug.Log("In Collision");
            inCollision = true;
        }
    }

    public virtual void OnCollisionExit()
    {
        Debug.Log("Collision Exit");
        // Any collider leaving clears the flag, not only the ball, so the block then stops.
        inCollision = false;
    }
}
