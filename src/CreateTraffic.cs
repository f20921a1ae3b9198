/*
 * Spawns traffic cars around the player's car when the scene starts. Start reads the car count
 * from saved preferences, then for each configured lane places that many copies of the lane's
 * prefab along the z axis relative to the player. Each copy's trafic component gets the lane's
 * turn settings, the speed range, the distances and the player reference.
 */
using UnityEngine;
public class CreateTraffic : MonoBehaviour
{
	public GameObject obstacolePrefab;
	public static CreateTraffic obj;
	public GameObject CarsParent;
	public int trafficNumber;
	public float minSpeed;
	public float maxSpeed;
	public float distance;
	private GameObject selectedCar;
	public Lanes[] lanes;
	bool oneTime = true;
	[System.Serializable]
	public class Lanes
	{
		public float positionX;
		public bool backward;
		public GameObject trafficPrefab;
		public bool canTurnLeft;
		public bool canTurnRight;
		public float turnLeftX;
		public float turnRightX;
	}

	void Start()
	{	
		
		obj = this;
		// Falls back to five cars per lane when no value has been saved.
		trafficNumber = PlayerPrefs.GetInt("trafficvolume", 5);
		// With distance 100 and five cars, gap is 20, so car j lands at playerZ - 100 + 40j plus
		// up to 40: car 1 between -60 and -20, car 5 between 100 and 140.
		float gap = distance / trafficNumber;
		selectedCar = CarsParent.GetComponent<selectedgamecar> ().selectedCar;
		for (int i = 0; i <= (lanes.Length-1); i++) {
			for (int j = 1; j <= trafficNumber; j++) {
				GameObject traffic;
				// Backward lanes face the opposite way and are flagged reverse.
				if (lanes [i].backward) {
					traffic = (GameObject)Instantiate (lanes [i].trafficPrefab,
						new Vector3 (lanes[i].positionX, 0, selectedCar.transform.position.z - distance + gap * 2 * j + Random.Range (0.0f, gap * 2)),
						Quaternion.Euler(0, 180, 0));
					traffic.GetComponent<trafic> ().reverse = true;
				} else {
					traffic = (GameObject)Instantiate (lanes [i].trafficPrefab,
						new Vector3 (lanes[i].positionX, 0, selectedCar.transform.position.z - distance + gap * 2 * j + Random.Range (0.0f, gap * 2)),
						Quaternion.Euler(0, 0, 0));
				}
				// A car landing within 9 units of the player is moved to 10 units behind, so none
				// spawns on top of the player.
				if ((traffic.transform.position.z <= (selectedCar.transform.position.z + 9)) && (traffic.transform.position.z >= (selectedCar.transform.position.z - 9))) {
					traffic.transform.position = new Vector3 (traffic.transform.position.x, traffic.transform.position.y, selectedCar.transform.position.z - 10f);
				}
				// Cars in the same lane share a name, numbered from one.
				traffic.name = "Traffic" + (i + 1);
				traffic.transform.parent = transform;
				traffic.GetComponent<trafic> ().distanceforward = distance;
				traffic.GetComponent<trafic> ().distanceback = distance;
				traffic.GetComponent<trafic> ().speedmin = minSpeed;
				traffic.GetComponent<trafic> ().speedmax = maxSpeed;
				traffic.GetComponent<trafic> ().player = selectedCar;
				traffic.GetComponent<trafic> ().currentProps = CarsParent;
				traffic.GetComponent<trafic> ().canTurnLeft = lanes [i].canTurnLeft;
				traffic.GetComponent<trafic> ().canTurnRight = lanes [i].canTurnRight;
				traffic.GetComponent<trafic> ().turnLeftX = lanes [i].turnLeftX;
				traffic.GetComponent<trafic> ().turnRightX = lanes [i].turnRightX;
				traffic.GetComponent<trafic> ().currentLane = i;
			}
		}
		}
}
