/*
 * Switches on the activate objects and off the deactivate objects when this object receives a
 * click, with each list applied only if its flag is set.
 */
using UnityEngine;

public class NGUI_OnClick_Activate : MonoBehaviour 
{
	
	public GameObject[] activate;
	public bool activateOn = false;
	
	public GameObject[] deactivate;
	public bool deactivateOn = false;
	
	
	private Drivetrain drivetrain;	
	private GameObject car;
	
	public bool onWheelDrive = false;
	public enum WheelsDrive {RWD,FWD,AWD}
	public WheelsDrive WheelDrive; //Setup variable
	



	void Start () 
	{
		// Requires a scene object named CurrentProps with a CurrentProps component, or Start
		// throws before car is stored.
		CurrentProps cp = GameObject.Find("CurrentProps").GetComponent<CurrentProps>();
		
		car = cp.car;					
	}                               



	void Update () 
	{
	}
	

	
	private void OnClick()
	{
		if(activateOn)
		{
			for(int i=0;i<activate.Length;i++)
			{
				activate[i].active = true;
			}
		}

		if(deactivateOn)
		{
			for(int i=0;i<deactivate.Length;i++)
			{
				deactivate[i].active = false;
			}
		}
	}
	
		
}
