using UnityEngine;

/// <summary>
/// The brake lamps' "_Intensity": full while the car slows down, dim while nightlight is on (set by
/// PlayerLight), else off.
/// </summary>
public class BrakeLights : MonoBehaviour
{
	public Material brakeLights;
	public bool nightlight;

	private float lastSpeed;

	void Update ()
	{
		float speed = GetComponent<Drivetrain>().currentspeed;
		if (speed < lastSpeed)
			brakeLights.SetFloat("_Intensity", 1);
		else if (nightlight)
			brakeLights.SetFloat("_Intensity", 0.3f);
		else
			brakeLights.SetFloat("_Intensity", 0);
		lastSpeed = speed;
	}
}
