/*
 * Runs a turret that fires forever from a coroutine. After a 2-second startup wait, each shot
 * spawns a bullet at this object's position, tweens it to the target's position over 1 second and
 * plays the attached sound. Update keeps the gun turned toward the target.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Gun : MonoBehaviour
{
    public Transform target;
    public GameObject bullet;
    public float bulletDelay = 2;
    public bool autoDestroy;
    public bool autoLookAtTarget = true;

    // Use this for initialization
    public IEnumerator Start ()
    {
        yield return new WaitForSeconds(2);

        while(true)
        {
            // Each shot waits twice bulletDelay, which is 4 seconds with the default of 2. With
            // autoDestroy on, another bulletDelay passes before the bullet is destroyed, so a full
            // cycle takes 6 seconds.
            yield return new WaitForSeconds(2 * bulletDelay);
            GameObject bulletInstance = Instantiate(bullet) as GameObject;
            bulletInstance.transform.position = transform.position;
            // The destination is read once when the bullet is fired, so the bullet does not follow
            // a target that moves afterwards.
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
