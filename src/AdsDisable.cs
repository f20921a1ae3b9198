using UnityEngine;

/// <summary>
/// Has no behaviour yet.
/// </summary>
public class AdsDisable : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
	}
}
