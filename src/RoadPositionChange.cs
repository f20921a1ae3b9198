/*
 * Each frame measures the car's distance from startPoint, and once it reaches distanceToChange,
 * moves targetObject back along Z by that distance, keeping its X and Y.
 */
using UnityEngine;

public class RoadPositionChange : MonoBehaviour 
{
	public bool changePosition = false;
	public GameObject car;
	public GameObject currentProps;
	public GameObject startPoint;
	public GameObject targetObject;
	public float curentDistance;
	public float distanceToChange;
	
	private float positionZ;
	// Use this for initialization
	void Start () 
	{
		CurrentProps cp = currentProps.GetComponent<CurrentProps>();
		
		car = cp.car;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	
		curentDistance = Vector3.Distance(startPoint.transform.position, car.transform.position);
		
		if(curentDistance >= distanceToChange)
		{
			changePosition = true;
		}
		
		if(changePosition == true)
		{
			// positionZ starts at 0 and accumulates, ignoring targetObject's own starting Z: two
			// shifts of 100 place it at -100, then -200.
			positionZ = positionZ - curentDistance;
			targetObject.transform.position = new Vector3(targetObject.transform.position.x, targetObject.transform.position.y, positionZ); 
			changePosition = false;		
		}
		
	}
}
