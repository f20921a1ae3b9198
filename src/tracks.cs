/*
 * Switches between tracks in the menu: each entry lists objects to activate and deactivate, the
 * chosen index is saved under track, and NextTrack and PrevTrack step through the entries with
 * wrap-around.
 */
using UnityEngine;

public class tracks : MonoBehaviour
{
	
	[System.Serializable]
	public class Tracks
	{
		public string name;
		public GameObject trackGO;
		public GameObject trafficGO;
		public GameObject[] active;
		public GameObject[] deactive;
	}
	public Tracks[] track;
	
	private int selectedTrack;
	private int record;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnEnable()
	{
	 // A missing track key reads as 0, so the first entry is applied.
	 selectedTrack = PlayerPrefs.GetInt("track");
	 record = PlayerPrefs.GetInt("highwayracer_record");

		for (int i = 0; i <= track[selectedTrack].active.Length-1; i++)
	    {
		 track[selectedTrack].active[i].SetActive(true);
		}
		for (int i = 0; i <= track[selectedTrack].deactive.Length-1; i++)
		{
		 track[selectedTrack].deactive[i].SetActive(false);
		}
	}
	
	
	
	
	public void NextTrack()
	{
		// With three tracks, index 2 wraps to 0; PrevTrack likewise wraps 0 to 2.
		if(selectedTrack + 1 ==  track.Length ) selectedTrack = 0;
		            else selectedTrack = selectedTrack + 1;
		
		// Only the new entry's lists are applied; objects of the previous track change only if
		// listed here.
		for (int i = 0; i < track[selectedTrack].active.Length; i++)
	    {
		 track[selectedTrack].active[i].SetActive(true);
		}
		for (int i = 0; i < track[selectedTrack].deactive.Length; i++)
		{
		 track[selectedTrack].deactive[i].SetActive(false);
		}
		PlayerPrefs.SetInt("track", selectedTrack);
	}
	public void PrevTrack()
	{	
		if(selectedTrack - 1 == -1 ) selectedTrack = track.Length - 1;
		            else selectedTrack = selectedTrack - 1;
		
		for (int i = 0; i < track[selectedTrack].active.Length; i++)
	    {
		 track[selectedTrack].active[i].SetActive(true);
		}
		for (int i = 0; i < track[selectedTrack].deactive.Length; i++)
		{
		 track[selectedTrack].deactive[i].SetActive(false);
		}
		PlayerPrefs.SetInt("track", selectedTrack);
	}
}
