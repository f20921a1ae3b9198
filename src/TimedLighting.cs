/*
 * Turns this object's Light off when "Morning Time" is broadcast true and on when false, listening
 * only while enabled.
 */
using UnityEngine;

public class TimedLighting : MonoBehaviour {

	public void OnEnable() 
	{
		Messenger<bool>.AddListener("Morning Time",OnToggleLight);
	}
	
	public void OnDisable()
	{
		Messenger<bool>.RemoveListener("Morning Time",OnToggleLight);
	}
	
	private void OnToggleLight(bool b)
	{
		if(b == true)
			GetComponent<Light>().enabled = false;
		else
			GetComponent<Light>().enabled = true;
	}
}
