using UnityEngine;

public class PositionFollow : MonoBehaviour {
	
	public Transform targetTras;
	
	private Transform thisTrans;
	
	private float yValue;
	
	// Use this for initialization
	void Start () {
		
		thisTrans = transform;
		
		// Height stays at its Start value, and only x and z follow the target.
		yValue = thisTrans.position.y;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(targetTras!=null)
		{
			thisTrans.position = new Vector3(targetTras.position.x,yValue,targetTras.position.z);
		}
	}
}
