/*
 * Drives a rigidbody back and forth along X and/or Y between the Min and Max bounds. It reverses
 * direction at a bound, or after the platform has stayed nearly still for more than ten physics
 * steps.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
	private const float SQR_MIN_SPEED_DELTA = 0.1f;
	private const float ZERO = 0.001f;
	private const int QTD_FRAMES_STILL = 10;
	
	public float SpeedX;
	public float SpeedY;
	
	public int SinalX = 1;
	public int SinalY = 1;
	
	public float MinX;
	public float MaxX;
	public float MinY;
	public float MaxY;
	
	private int framesStill;
	
	void FixedUpdate ()
	{
		Vector3 rigidBodyVelocity = rigidbody.velocity;
		// A squared speed under 0.1, which is a speed under about 0.316, counts as a still frame.
		if(rigidBodyVelocity.sqrMagnitude < SQR_MIN_SPEED_DELTA) framesStill++;
		else framesStill = 0;
		
		if(framesStill > QTD_FRAMES_STILL)
		{
			if(Mathf.Abs(SpeedX) > ZERO) SinalX *= -1;
			if(Mathf.Abs(SpeedY) > ZERO) SinalY *= -1;
		}
		
		if(Mathf.Abs(SpeedX) > ZERO)
		{
			rigidbody.velocity = new Vector3(SpeedX, 0, 0) * SinalX;
			if(this.transform.position.x <= MinX)
			{
				SinalX = 1;
			}
			else if(this.transform.position.x >= MaxX)
			{
				SinalX = -1;
			}
		}
		
		if(Mathf.Abs(SpeedY) > ZERO)
		{
			// Keeps the X velocity set above when the platform also moves horizontally, so the two
			// axes combine into diagonal motion.
			rigidbody.velocity = new Vector3(Mathf.Abs(SpeedX) > ZERO ? rigidbody.velocity.x : 0, SpeedY * SinalY, 0);
			if(this.transform.position.y <= MinY)
			{
				SinalY = 1;
			}
			else if(this.transform.position.y >= MaxY)
			{
				SinalY = -1;
			}
		}
	}
}
