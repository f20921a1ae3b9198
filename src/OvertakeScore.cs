/*
 * Awards near-miss points when the player's car passes close beside traffic. Each frame it casts a
 * ray of length 2.5 out of each side of the car, starting sidePadding to the side and half a unit
 * up. A hit on a Car-tagged object while speed is at least 70 scores on that side through
 * selectedgamecar.
 */
using UnityEngine;

public class OvertakeScore : MonoBehaviour {

	public selectedgamecar selectGameCar;
	private Drivetrain driveTrain;
	private GameObject leftTraffic;
	private GameObject rightTraffic;
	public float sidePadding = 0.9f;
	void Start () {
		selectGameCar = selectGameCar.GetComponent<selectedgamecar>();
		driveTrain = GetComponent<Drivetrain>();
	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit hit;
		Vector3 leftDirection = transform.TransformDirection(Vector3.left);						
		Vector3 rightDirection = transform.TransformDirection(Vector3.right);
		
		if (Physics.Raycast(transform.position + transform.right * -sidePadding + transform.up * 0.5f + transform.forward * 0, Quaternion.AngleAxis(0, transform.up) * leftDirection, out  hit, 2.5f)){
			// Remembering the last scored car on each side stops one pass from scoring on every
			// frame it stays in the ray. The same car can score again after a different car is hit
			// on that side.
			if(hit.collider.tag == "Car" && hit.transform.gameObject != leftTraffic && driveTrain.currentspeed >= 70)
			{
				leftTraffic = hit.transform.gameObject;
				Debug.DrawRay(transform.position + transform.right * -sidePadding + transform.up * 0.5f + transform.forward * 0, Quaternion.AngleAxis(0, transform.up) * leftDirection * hit.distance, Color.red);
				// Closer passes score more: at distance 0.5 and speed 100 the score is (2.5 - 0.5)
				// * 100 / 2 = 100, and a hit at the full 2.5 scores 0.
				selectGameCar.LeftScores((2.5f - hit.distance) * driveTrain.currentspeed / 2 );
				
			}  
			
		}		
		if (Physics.Raycast(transform.position + transform.right * sidePadding + transform.up * 0.5f + transform.forward * 0, Quaternion.AngleAxis(0, transform.up) * rightDirection, out  hit, 2.5f)){
			if(hit.collider.tag == "Car" && hit.transform.gameObject != rightTraffic && driveTrain.currentspeed >= 70)
			{
				rightTraffic = hit.transform.gameObject;
				Debug.DrawRay(transform.position + transform.right * sidePadding + transform.up * 0.5f + transform.forward * 0, Quaternion.AngleAxis(0, transform.up) * rightDirection * hit.distance, Color.red);
				selectGameCar.RightScores((2.5f - hit.distance) * driveTrain.currentspeed / 2 );
				
			}  
			
		}	
		
	}
}
