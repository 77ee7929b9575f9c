using UnityEngine;

public class CarController : MonoBehaviour
{
	// km/h from the rigidbody's velocity in m/s.
	public float CurrentSpeed
	{
		get
		{
			return rigidbody.velocity.magnitude * 3.6f;
		}
	}
}
