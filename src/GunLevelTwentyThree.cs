/*
 * Fires bullets at a target in an endless coroutine loop, started from Start after a 4-second
 * wait. Each shot spawns a bullet at the gun, tweens it to the target's current position over 1
 * second and plays a sound. Update turns the gun toward the target while autoLookAtTarget is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GunLevelTwentyThree : MonoBehaviour
{
    public Transform target;
    public GameObject bullet;
    public float bulletDelay = 2;
    public bool autoDestroy;
    public bool autoLookAtTarget = true;

    // Use this for initialization
    public IEnumerator Start ()
    {
        yield return new WaitForSeconds(4);
        // Start ends right after launching the loop, so the shooting runs as a separate coroutine
        // on this component.
        StartCoroutine(StartShooting());
    }

    public IEnumerator StartShooting ()
    {

        while(true)
        {
            Debug.Log(target.position);
            // With autoDestroy on, the loop also waits for the bullet's removal, so shots come
            // every 3 × bulletDelay seconds, which is 6 with the default.
            yield return new WaitForSeconds(2 * bulletDelay);
            GameObject bulletInstance = Instantiate(bullet) as GameObject;
            bulletInstance.transform.position = transform.position;
            iTween.MoveTo(bulletInstance, target.position, 1);
            GetComponent<AudioSource>().Play();

            if(autoDestroy)
            {
                yield return new WaitForSeconds(bulletDelay);
                Destroy(bulletInstance);
            }

        }

    }

    // Update is called once per frame
    public void Update ()
    {
        if(autoLookAtTarget)
            transform.LookAt(target);

    }
}
