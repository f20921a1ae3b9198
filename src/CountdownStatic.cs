using UnityEngine;

/// <summary>
/// The seconds left before the next rewarded video. It counts down in unscaled time, since the menus
/// it shows in run with timeScale 0, keeps "countdown" saved, and stops at 0.
/// </summary>
public class CountdownStatic : MonoBehaviour
{
	public static float countdown;
	public static float countinvoke;

	void Start ()
	{
		countdown = PlayerPrefs.GetFloat("countdown");
	}

	void Update ()
	{
		if (countdown > 0)
		{
			countdown = Mathf.Max(0, countdown - Time.unscaledDeltaTime);
			PlayerPrefs.SetFloat("countdown", countdown);
		}
	}
}
