/*
 * On enable, stops Everyplay recording and activates each odometer object.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
	
	public GameObject[] odometer;
	
	void OnEnable () 
	{
		
		Everyplay.StopRecording();
		
		for(int i=0;i<odometer.Length;i++)
		{
			odometer[i].SetActive(true);
		}
	}
}
