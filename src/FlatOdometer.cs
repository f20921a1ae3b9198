/*
 * Shows a points total on a UILabel, zero-padded to seven digits, so 1234 appears as "0001234".
 */
using System;
using UnityEngine;

public class FlatOdometer : MonoBehaviour
{
	private int currentPoints;

	private UILabel thisLabel;
	
	
	public static bool needUpdatePoints;
	

	// Use this for initialization
	void OnEnable () {
		
		// On enable, the label adds the rounded current distance to the stored record. Later
		// refreshes through needUpdatePoints show the stored record alone.
		currentPoints = PlayerPrefs.GetInt("highwayracer_record") + Mathf.RoundToInt(selectedgamecar.distanceGlobal);
	
		thisLabel = GetComponent<UILabel>();
		
		thisLabel.text = String.Format("{0:0000000}", currentPoints);
		
		needUpdatePoints = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(needUpdatePoints==true)
		{
			currentPoints = PlayerPrefs.GetInt("highwayracer_record");
			
			thisLabel.text = String.Format("{0:0000000}", currentPoints);
			
			needUpdatePoints = false;
		}
	}
}
