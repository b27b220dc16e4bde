/*
 * Pushes this block along its own back direction at 10 units per second while the ball touches it.
 * The block stops once its world z is no longer below 4.654331, or when any contact ends.
 */
using UnityEngine;

[System.Serializable]
public class MoveLevel22Block : MonoBehaviour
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
            // The limit is checked before each step, so the last frame can move the block slightly
            // past 4.654331.
            if(transform.position.z < 4.654331f)
            transform.Translate(Vector3.back * Time.deltaTime * 10);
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
