using UnityEngine;

/// <summary>
/// The car's engine and motion. On the road it speeds up by maxTorque km/h a second to a top speed
/// of maxPower km/h and moves along its forward; off the road it falls back onto it.
/// </summary>
public class Drivetrain : MonoBehaviour
{
	public float maxPower = 120;
	public float maxTorque = 20;
	public float currentspeed;

	void Update ()
	{
		if (OnGround())
		{
			currentspeed = Mathf.Min(currentspeed + maxTorque * Time.deltaTime, maxPower);
			transform.position += transform.forward * (currentspeed / 3.6f * Time.deltaTime);
		}
		else
		{
			// The road plane stops a fall from above; a car below it falls on.
			float y = transform.position.y - 9.81f * Time.deltaTime;
			if (transform.position.y > 0)
				y = Mathf.Max(0, y);
			transform.position = new Vector3(transform.position.x, y, transform.position.z);
		}
	}

	/// <summary>
	/// True while the car stands on the road plane, y close to 0.
	/// </summary>
	public bool OnGround ()
	{
		return Mathf.Abs(transform.position.y) < 0.1f;
	}
}
