/*
 * Each frame, moves this object across the XZ plane by the joystick offset times speed, and turns
 * it smoothly toward its direction of travel.
 */
using UnityEngine;

public class CameraRotate : MonoBehaviour {
	
	
	public DynamicStick dynamicStick;
	
	
	private Transform thisTrans;
	
	public float speed = 1.0f;
	
	public Vector3 vector;
	
	// Use this for initialization
	void Start () {
		
		thisTrans = transform;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(dynamicStick!=null)
		{
			
			vector = new Vector3(dynamicStick._JoyOffset.x*speed,0,dynamicStick._JoyOffset.y*speed);
			
			thisTrans.position += vector;
			
			
			// Skips near-zero motion, because LookRotation of a zero vector has no direction.
			if(vector.sqrMagnitude>0.0001)
			{
				Quaternion rot = Quaternion.LookRotation(vector);
				thisTrans.rotation = Quaternion.Slerp(thisTrans.rotation, rot, 11 * Time.deltaTime);
			}
			
		}
	
	}
}
