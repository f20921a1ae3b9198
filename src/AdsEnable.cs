using UnityEngine;

/// <summary>
/// Has no behaviour yet.
/// </summary>
public class AdsEnable : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
}
