/*
 * Runs the game at one-fifth speed while this component is enabled.
 */
using UnityEngine;

public class BulletTime : MonoBehaviour 
{

	void OnEnable ()
	{
		
		Time.timeScale = 0.2f;
	}
	
	void OnDisable ()
	{
		Time.timeScale = 1;
	}
}
