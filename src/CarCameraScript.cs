using UnityEngine;

/// <summary>
/// The chase camera: keeps behind and above carGO and looks at it. defaultAngle is the yaw that
/// DriverCamera adds to its own.
/// </summary>
public class CarCameraScript : MonoBehaviour
{
	public GameObject carGO;
	public float defaultAngle;

	void LateUpdate ()
	{
		transform.position = carGO.transform.position - carGO.transform.forward * 6 + Vector3.up * 2.5f;
		transform.LookAt(carGO.transform.position);
	}
}
