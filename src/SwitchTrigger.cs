/*
 * A one-shot switch whose collision handler is a coroutine, which Unity runs as one. The first
 * collision plays a sound, disables both colliders and turns the sphere green. It then plays the
 * first target's animation and, half a second later, the second target's.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SwitchTrigger : MonoBehaviour
{
	public Material greenButtonMaterial;
	public GameObject target1;
	public GameObject target2;
	public Transform sphere;
	
	private bool isCollisionDetected;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual IEnumerator OnCollisionEnter (Collision collision)
	{
		if (!isCollisionDetected)
		{
			isCollisionDetected = true;
			GetComponent<AudioSource>().Play();
			transform.GetComponent<Collider>().enabled = false;
			sphere.GetComponent<Collider>().enabled = false;
			sphere.GetComponent<Renderer>().material = greenButtonMaterial;
			
			if (target1) target1.GetComponent<Animation>().Play();
			
			yield return new WaitForSeconds(0.5f);
			
			if (target2) target2.GetComponent<Animation>().Play();
		}
	}
}
