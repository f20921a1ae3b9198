using UnityEngine;

public class gamemode : MonoBehaviour
{
	public GameObject odometer;
	public float cost = 0;
	
	private int status = 0;
	
	// Use this for initialization
	void Start ()
	{
		status = PlayerPrefs.GetInt("freemode");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
