/*
 * Slides the object back and forth along x by 1.685 units with an endless iTween pingPong, taking
 * 1 second each way. reverseDirection starts the motion in the negative direction instead.
 */
using UnityEngine;

[System.Serializable]
public class LevelSixteenMoveTransforms : MonoBehaviour
{
    public bool reverseDirection;

    // Use this for initialization
	public virtual void Start ()
    {
        if(reverseDirection)
        {
            iTween.MoveBy(gameObject, iTween.Hash("x", -1.685f, "time", 1, "loopType", "pingPong"));
        }
        else
        {
            iTween.MoveBy(gameObject, iTween.Hash("x", 1.685f, "time", 1, "loopType", "pingPong"));
        }
	}
	
	// Update is called once per frame
	public virtual void Update ()
    {
	
    }
}
