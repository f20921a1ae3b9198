/*
 * A trigger segment that, once a collider with CollideTag enters, shifts ModuleChangeZ forward
 * along z on the next Update, toggles two object lists and disables itself.
 */
using UnityEngine;

public class road_new : MonoBehaviour {
	
	public string CollideTag = "Player";
	public float zPositionAdd = 800;

	private float zPosition;
	public GameObject ModuleChangeZ;	
	public GameObject[] activate;
	public GameObject[] deactivate;	
	private bool action = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (action == true)
		{
			// E.g. with the default 800, a module at z 1600 moves to 2400.
			zPosition = ModuleChangeZ.transform.position.z + zPositionAdd;
			ModuleChangeZ.transform.position = new Vector3(ModuleChangeZ.transform.position.x, ModuleChangeZ.transform.position.y, zPosition);
			
			for (int i = 0; i < activate.Length; i++)
			{
				activate[i].SetActive(true);
			}
			for (int i = 0; i < deactivate.Length; i++)
			{
				deactivate[i].SetActive(false);
			}
			action = false;
			// Disabling the segment stops further triggers until something reactivates it.
			gameObject.SetActive(false);
		}
	}
	
	
	void OnTriggerEnter (Collider collider) {
		if (collider.gameObject.tag == CollideTag) {
			action = true;
		}
	}
}
