using UnityEngine;

/// <summary>
/// car is the race's current car, as the selectedgamecar on this object resolved it. It stands after
/// selectedgamecar on the object, so car is set on enable, before any Start reads it.
/// </summary>
public class CurrentProps : MonoBehaviour
{
	public GameObject car;

	void OnEnable ()
	{
		car = GetComponent<selectedgamecar>().selectedCar;
	}
}
