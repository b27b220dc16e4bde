using UnityEngine;
using System.Collections;

[System.Serializable]
public class RedWall : MonoBehaviour
{
	private Ball ball;

	public virtual void Start ()
	{
		ball = (Ball)FindObjectOfType(typeof(Ball));
	}

	// Sent by a checkpoint the ball has reached: the ball respawns there from now on.
	public virtual void UpdateOriginalBallPosition (Vector3 position)
	{
		ball.originalPosition = position;
	}

	public virtual IEnumerator OnCollisionEnter (Collision collision)
	{
		if (collision.collider.name == "Ball")
		{
			// Held still while it shrinks, moves back to the respawn point and grows again.
			Rigidbody body = ball.GetComponent<Rigidbody>();
			body.isKinematic = true;
			body.velocity = Vector3.zero;
			iTween.ScaleTo(ball.gameObject, Vector3.zero, 0.25f);
			yield return new WaitForSeconds(0.25f);
			ball.transform.position = ball.originalPosition;
			iTween.ScaleTo(ball.gameObject, ball.originalScale, 0.25f);
			yield return new WaitForSeconds(0.25f);
			body.isKinematic = false;
		}
	}
}
