using UnityEngine;

[System.Serializable]
public class TiltMaze : MonoBehaviour
{
	private bool isGameOver;

	public TiltMaze ()
	{
	}
	
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		if (!isGameOver)
		{
		}
	}

	public virtual void StopTilting ()
	{
		// Resets the maze to level and marks the game over.
		transform.localEulerAngles = new Vector3(0, 0, 0);
		isGameOver = true;
	}
	
	public virtual void Main ()
	{
	}
}
