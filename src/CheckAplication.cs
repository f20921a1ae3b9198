/*
 * On one fixed day and month, asks the Android package manager whether any app in bundleIDs is
 * installed and stores 1 under keyPrefs if so, otherwise 0. On other dates PlayerPrefs is left
 * untouched.
 */
using UnityEngine;
using System;

public class CheckAplication : MonoBehaviour 
{
	public string[] bundleIDs;
	public string keyPrefs;
	private bool isAplication;
	
	// Use this for initialization
	void Start () 
	{
		if(DateTime.Now.Day == 24)
		{
			if(DateTime.Now.Month == 3)
			{
				for(int i = 0; i < bundleIDs.Length; i++)
				{
					bool result = IsAppInstalled(bundleIDs[i]);
					if(result == true)
					{
						isAplication = true;
						PlayerPrefs.SetInt(keyPrefs, 1);
					}
				}
				// isAplication is never reset, so a match anywhere in the loop stops 0 from being
				// written.
				if(isAplication == false)
				{
					PlayerPrefs.SetInt(keyPrefs, 0);
				}
			}
			
		}
	}
	
	public bool IsAppInstalled(string bundleID)
	{
		AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject packageManager = ca.Call<AndroidJavaObject> ("getPackageManager");
		
		Debug.Log (" ********LaunchOtherApp ");
		
		AndroidJavaObject launchIntent = null;
		
		try
		{			
			launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage",bundleID);
		}
		catch(Exception ex)
		{
			Debug.Log ("exception" + ex.Message);
		}
		
		// A package counts as installed only if it has a launch intent. A failed lookup is logged
		// and treated as not installed.
		if (launchIntent == null)
			return false;
		else
			return true;
		
	}
	
}
