using UnityEngine;

[System.Serializable]
public class LevelTwoSixMoveLeft : MonoBehaviour
{
    // Use this for initialization
	public virtual void Start ()
    {
	
    }
	
	// Update is called once per frame
	public virtual void Update ()
    {
        // Moves left at 2 units per second and wraps from local x -7 back to 7 for an endless
        // conveyor.
        transform.Translate(Vector3.left * Time.deltaTime * 2);
        if(transform.localPosition.x < -7)
        {
            transform.localPosition = new Vector3(7, transform.localPosition.y, transform.localPosition.z);
        }
    }
}
