using UnityEngine;

/// <summary>
/// steer runs from -1, full left, to 1. While it is held the car moves sideways that way at a tenth
/// of its speed.
/// </summary>
public class MobileCarController : MonoBehaviour
{
	public float steer;

	void Update ()
	{
		transform.position += transform.right * (steer * GetComponent<Drivetrain>().currentspeed / 3.6f * 0.1f * Time.deltaTime);
	}
}
