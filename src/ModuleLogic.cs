using UnityEngine;

/// <summary>
/// Picks one random variant from objects to show when enable is set, then clears the flag so this
/// runs once per request.
/// </summary>
public class ModuleLogic : MonoBehaviour 
{
	public int random;
	public GameObject[] objects;
	public bool enable = false;

	// Use this for initialization
	void Start () 
	{
		enabled = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(enable == true)
		{
			// The upper bound is exclusive, so the index is always valid for a non-empty array.
			random = UnityEngine.Random.Range(0, objects.Length);
			foreach (GameObject child in objects)
			{			
				child.active = false;
			}
			
			objects[random].SetActive(true);
			enable = false;
		}

	
	}
}
