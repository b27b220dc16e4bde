using UnityEngine;

[System.Serializable]
public class TiltMaze : MonoBehaviour
{
	private bool isGameOver;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		if (!isGameOver)
		{
			// Gravity follows the device's tilt; lying flat, (0, 0, -1), gives the normal pull.
			Physics.gravity = new Vector3(Input.acceleration.x, Input.acceleration.z, Input.acceleration.y) * 9.81f;
		}
	}

	public virtual void StopTilting ()
	{
		// Resets the maze to level and marks the game over.
		transform.localEulerAngles = new Vector3(0, 0, 0);
		isGameOver = true;
	}
}
