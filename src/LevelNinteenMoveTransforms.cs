/*
 * Swings the object back and forth about its y axis with an endless iTween pingPong, taking 1.5
 * seconds each way. reverseDirection flips the sign, so objects with opposite settings swing
 * against each other.
 */
using UnityEngine;

[System.Serializable]
public class LevelNinteenMoveTransforms : MonoBehaviour
{
    public bool reverseDirection;

    // Use this for initialization
	public virtual void Start ()
    {

        if(reverseDirection)
        {
            iTween.RotateBy(gameObject, iTween.Hash("y", -0.07f, "time", 1.5f, "loopType", "pingPong"));
        }
        else
        {
            iTween.RotateBy(gameObject, iTween.Hash("y", 0.07f, "time", 1.5f, "loopType", "pingPong"));
        }
	}
	
	// Update is called once per frame
	public virtual void Update ()
    {
	
    }
}
