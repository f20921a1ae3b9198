/*
 * Pressing R puts target at (0, 0.2, 0) with no rotation.
 */
using UnityEngine;

public class resetCar : MonoBehaviour
{
	public Transform target;
	void Start ()
	{
	
	}
	
	void Update ()
	{
		if (Input.GetKeyDown("r"))
		{
			target.position = new Vector3(0, 0.2f, 0);
			target.rotation = Quaternion.identity;
		}
	}
}
