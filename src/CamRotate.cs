/*
 * Each frame, circles the camera around target at radius distance, keeping its own height and
 * aiming at target.
 */
using UnityEngine;

public class CamRotate : MonoBehaviour
{
	public Transform target;
	public float distance = 3.0f;
	public float speed = 0.5f;

	void Start ()
	{
	}

	void LateUpdate ()
	{
		transform.position = new Vector3(target.position.x + Mathf.Sin(Time.time)*distance, transform.position.y, target.position.z + Mathf.Cos(Time.time)*distance);
		transform.LookAt (target.position);
	}
}
