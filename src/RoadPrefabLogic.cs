/*
 * Whenever enable is set, first by Start, shows one random entry of objects, hides the others, and
 * sets enable on that entry's ModuleLogic so it can pick its own variant.
 */
using UnityEngine;

public class RoadPrefabLogic : MonoBehaviour 
{
	public int random;
	public GameObject[] objects;
	public bool enable = false;
	public ModuleLogic ml;

	// Use this for initialization
	void Start () 
	{
		enable = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(enable == true)
		{
			random = Random.Range(0, objects.Length);
			foreach (GameObject child in objects)
			{			
				child.active = false;
			}
			
			objects[random].SetActive(true);
			ml = objects[random].GetComponent<ModuleLogic>();
			ml.enable = true;
			enable = false;
		}		
	}
}
