/*
 * Builds an endless road. When an object tagged CarTag enters this trigger, nextRoad moves to
 * moveDistance past prevRoad along Z with X and Y at zero. Its trigger turns on, its contents are
 * rerolled through RoadPrefabLogic, the stop lines swap, and this trigger disables itself.
 */
using UnityEngine;

public class RoadTriggerLogic : MonoBehaviour 
{
	public GameObject currentRoad;
	public GameObject currentRoadStopLine;
	public GameObject nextRoad;
	public GameObject nextRoadStopLine;
	public GameObject prevRoad;
	public GameObject nextRoadTrigger;
	
	public float moveDistance;
	
	public string CarTag;
	
	public RoadPrefabLogic rpl;		

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.tag == CarTag)
		{
			nextRoad.transform.position = new Vector3(0, 0, prevRoad.transform.position.z + moveDistance);
			nextRoadTrigger.SetActive(true);
			rpl = nextRoad.GetComponent<RoadPrefabLogic>();
			rpl.enable = true;
			nextRoadStopLine.SetActive(false);
			currentRoadStopLine.SetActive(true);
			this.gameObject.SetActive(false);
		}		
	}
	
	
}
