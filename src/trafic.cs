using UnityEngine;

/// <summary>
/// A traffic car, set up by CreateTraffic just after it is made, so every field is read from Start
/// on. It drives along its forward at a speed between speedmin and speedmax km/h, keeps between
/// distanceback behind and distanceforward ahead of the player, and once, at random, changes lane
/// where its lane allows, signalling while it slides across.
/// </summary>
public class trafic : MonoBehaviour
{
	public bool reverse;
	public float distanceforward;
	public float distanceback;
	public float speedmin;
	public float speedmax;
	public GameObject player;
	public GameObject currentProps;
	public bool canTurnLeft;
	public bool canTurnRight;
	public float turnLeftX;
	public float turnRightX;
	public int currentLane;

	private float speed;
	private GameObject turnSignal;
	private float turnX;
	private bool turned = false;

	void Start ()
	{
		speed = Random.Range(speedmin, speedmax);
	}

	void Update ()
	{
		transform.position += transform.forward * (speed / 3.6f * Time.deltaTime);

		float ahead = transform.position.z - player.transform.position.z;
		if (ahead < -distanceback)
			MoveAhead(distanceforward);
		else if (ahead > distanceforward)
			MoveAhead(-distanceback);

		if (turnSignal != null)
		{
			float x = Mathf.MoveTowards(transform.position.x, turnX, 2 * Time.deltaTime);
			transform.position = new Vector3(x, transform.position.y, transform.position.z);
			if (x == turnX)
			{
				turnSignal.SetActive(false);
				turnSignal = null;
				turned = true;
			}
		}
		else if (!turned && (canTurnLeft || canTurnRight) && Random.Range(0f, 1f) < 0.1f * Time.deltaTime)
		{
			// About once in ten seconds; a lane that allows both sides picks one at random.
			ElementsCar elementsCar = GetComponent<ElementsCar>();
			if (canTurnLeft && (!canTurnRight || Random.Range(0, 2) == 0))
			{
				turnSignal = elementsCar.turnSignalLeft;
				turnX = turnLeftX;
			}
			else
			{
				turnSignal = elementsCar.turnSignalRight;
				turnX = turnRightX;
			}
			turnSignal.SetActive(true);
		}
	}

	/// <summary>
	/// Places the car offset along z from the player, at a new speed.
	/// </summary>
	private void MoveAhead (float offset)
	{
		transform.position = new Vector3(transform.position.x, transform.position.y, player.transform.position.z + offset);
		speed = Random.Range(speedmin, speedmax);
	}
}
