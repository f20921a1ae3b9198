/*
 * Tints the two barrier materials red, with alpha growing as this object moves past x = ±17, one
 * side at a time.
 */
using UnityEngine;

public class DistanceToObject : MonoBehaviour {
	
	public Material barier_left;
	
	public Material barier_right;

	
	// Use this for initialization
	void Start () {
	
	
	
	}
	
	// Update is called once per frame
	void Update () {
		
		barier_left.SetColor("_Color", new Color(1,0,0,0));
		barier_right.SetColor("_Color", new Color(1,0,0,0));

		
		// Alpha is x/255, so x = 25.5 gives 0.1. Both materials are reset to zero earlier in the
		// same frame.
		if (transform.position.x > 17)
		{
		barier_left.SetColor("_Color", new Color(1,0,0,0));
		barier_right.SetColor("_Color", new Color(1,0,0,transform.position.x/255));
		}
		
		if (transform.position.x < -17)
		{
		barier_left.SetColor("_Color", new Color(1,0,0,(transform.position.x*-1)/255));
		barier_right.SetColor("_Color", new Color(1,0,0,0));
		}
	}
}
