/*
 * A one-shot button. The first collision of any kind plays a sound, disables its own collider and
 * the sphere's, turns the sphere green, destroys the target and shows the particle effect if one
 * is assigned.
 */
using UnityEngine;

[System.Serializable]
public class Switch : MonoBehaviour
{
	public Material greenButtonMaterial;
	public GameObject target;
	public Transform sphere;
	public GameObject optionalParticleEffect;
	
	private bool isCollisionDetected;

	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
	}

	public virtual void OnCollisionEnter (Collision collision)
	{
		if (!isCollisionDetected)
		{
			isCollisionDetected = true;
			GetComponent<AudioSource>().Play();
			transform.GetComponent<Collider>().enabled = false;
			sphere.GetComponent<Collider>().enabled = false;
			sphere.GetComponent<Renderer>().material = greenButtonMaterial;
			Destroy(target);

			if (optionalParticleEffect) { optionalParticleEffect.SetActive(true); }
		}
	}
}
