/*
 * Picks a rider animation on each physics step from the speed, gear and ground contact of the
 * MotorControl on the same object, plus sideways device tilt. It cross-fades the chosen clip on
 * the player's animation over half a second.
 */
using UnityEngine;

public class MotorAnimation : MonoBehaviour
{
	public Transform player;
	private MotorControl bikeScript;
	public Animations animations;
		
	[System.Serializable]
	public class Animations
	{
		public AnimationClip stand;
		public AnimationClip ride;
		public AnimationClip right;
		public AnimationClip left;
		public AnimationClip back;
		public AnimationClip jump;
	}

	
	void Start ()
	{
		bikeScript = transform.GetComponent<MotorControl>();
	}

	void FixedUpdate ()
	{
		float h = 0;
		// Tilt within ±0.15 counts as level, so h stays 0; for example, x 0.3 leans right, while x
		// -0.1 plays ride.
		if(Mathf.Abs(Input.acceleration.x) > 0.15) h =  Input.acceleration.x;
		if(bikeScript.speed > 2)
		{
			// In gear 0 the back clip plays; any other gear takes the riding branches.
			if(bikeScript.currentGear != 0)
			{
				// From just above 2 up to 20 the rider only rides; the lean and jump clips need
				// speed above 20.
				if(bikeScript.speed > 20)
				{
					if(bikeScript.groundHit)
					{
						if(h > 0)
						{
							player.animation.CrossFade(animations.right.name,0.5f);
						}else if(h < 0)
						{
							player.animation.CrossFade(animations.left.name,0.5f);
						}else
						{
							player.animation.CrossFade(animations.ride.name,0.5f);
						}
					}else
					{
						// Above 20 without ground contact, jump plays whatever the tilt.
						player.animation.CrossFade(animations.jump.name,0.5f);
					}
				}else
				{
					player.animation.CrossFade(animations.ride.name,0.5f);
				}
			}else if(bikeScript.speed > 0)
			{
				player.animation.CrossFade(animations.back.name,0.5f);
			}
		}else
		{
			// At speed 2 or below, stand plays in every gear.
			player.animation.CrossFade(animations.stand.name,0.5f);
		}
	}


}
