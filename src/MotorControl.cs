using UnityEngine;

public class MotorControl : MonoBehaviour
{
	public float speed;
	public int currentGear;
	public bool groundHit;
	public float groundDistance = 1;

	void FixedUpdate ()
	{
		// km/h from the rigidbody's velocity in m/s.
		speed = rigidbody.velocity.magnitude * 3.6f;
		// Gear 0 is reverse: the bike moves against the way it faces.
		if(Vector3.Dot(rigidbody.velocity, transform.forward) < 0)
		{
			currentGear = 0;
		}else
		{
			currentGear = 1;
		}
		groundHit = Physics.Raycast(transform.position, -transform.up, groundDistance);
	}
}
