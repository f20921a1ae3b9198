using UnityEngine;

public class graphics_level_enable : MonoBehaviour {
	
	public bool destroyOnLow;
	public bool destroyOnMiddle;
	public bool destroyOnHigh;
	
	private int graphics;
	
	// Use this for initialization
	void Start () {
		
		graphics = PlayerPrefs.GetInt("graphics");
	
		// A missing "graphics" key reads 0, so objects flagged destroyOnLow are removed until
		// another level is saved.
		if (graphics == 0 && destroyOnLow){Destroy(gameObject);}
		if (graphics == 1 && destroyOnMiddle){Destroy(gameObject);}
		if (graphics == 2 && destroyOnHigh){Destroy(gameObject);}			
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
