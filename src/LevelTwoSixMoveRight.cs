using UnityEngine;

[System.Serializable]
public class LevelTwoSixMoveRight : MonoBehaviour
{
    // Use this for initialization
	public virtual void Start ()
    {
	
    }
	
	// Update is called once per frame
	public virtual void Update ()
    {
        // Moves along Vector3.left, so a wrap at x > 7 only happens if the transform's axes are
        // flipped relative to its parent.
        transform.Translate(Vector3.left * Time.deltaTime * 2);
        if(transform.localPosition.x > 7)
        { 
            transform.localPosition = new Vector3(-7, transform.localPosition.y, transform.localPosition.z);
        }
    }
}
