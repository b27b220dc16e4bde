/*
 * Destroys this gate when a collider named "Bullet(Clone)" hits it, and first turns on the
 * optional particle effect object if one is assigned.
 */
using UnityEngine;

[System.Serializable]
public class DestroyGateOnBulletCollision : MonoBehaviour
{
    public GameObject optionalParticleEffect;
    // Use this for initialization
    public virtual void Start ()
    {
	
    }
    // Update is called once per frame
    public virtual void Update ()
    {
	
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        Debug.Log(collision.collider.name);
        // Every collider's name is logged, but only an exact match on a bullet clone's name counts
        // as a hit.
        if(collision.collider.name == "Bullet(Clone)")
        {
            if(optionalParticleEffect)
                optionalParticleEffect.SetActive(true);
            Destroy(gameObject);
        }
    }
}
