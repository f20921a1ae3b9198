using UnityEngine;

public class getdevicevideoname : MonoBehaviour {
	
	public string graphicsname;
	// Use this for initialization
	void Start () {
		
		// Kept in a public field so the device's GPU name can be seen in the Inspector at runtime.
		graphicsname = SystemInfo.graphicsDeviceName;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
