using UnityEngine;

[AddComponentMenu("Environments/Sun")]
public class Sun : MonoBehaviour {

	public float maxLightBrightness;
	public float minLightBrightness;
	
	public float maxFlareBrightness;
	public float minFlareBrightness;
	
	//Give light?
	public bool giveLight;
	/// <summary>
	/// This only ever sets giveLight to true. A true from the inspector stays true without a Light.
	/// </summary>
	void Start () {
	//Check if the sun object has a light on in Unity.
		if(GetComponent<Light>() != null)
			giveLight = true;
	}
	
}
