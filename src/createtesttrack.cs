/*
 * On enable, spawns trackA when testtracknumber is 0, otherwise trackB, and sets
 * GameTime.timeOfDay to 450 when testtracknight is 0, otherwise to 0.
 */
using UnityEngine;

public class createtesttrack : MonoBehaviour {
	
	public Object trackA;
	public Object trackB;
	
	void OnEnable () {
		
		if (PlayerPrefs.GetInt("testtracknumber") == 0)	Instantiate(trackA);
		else
		Instantiate(trackB);
		
		if (PlayerPrefs.GetInt("testtracknight") == 0)	GameTime.timeOfDay = 450;
		else GameTime.timeOfDay = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
