using UnityEngine;

/// <summary>
/// scrapeActivity, 0 to 1, is how hard the car scrapes something: while the engine reports a contact
/// it follows the car's speed, full at 100 km/h, and once the contact ends it is back to 0.
/// </summary>
public class SoundController : MonoBehaviour
{
	public float scrapeActivity;

	void OnCollisionStay (Collision collision)
	{
		scrapeActivity = Mathf.Clamp(GetComponent<Drivetrain>().currentspeed / 100, 0, 1);
	}

	void OnCollisionExit (Collision collision)
	{
		scrapeActivity = 0;
	}
}
