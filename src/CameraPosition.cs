/*
 * Runs once, on the first Update while needupdate is true. It moves GarageCamera's viewport to an
 * x offset picked by the UI camera's aspect ratio, with a fixed y and height.
 */
using UnityEngine;

public class CameraPosition : MonoBehaviour {

	public UnityEngine.Camera uICamera;
	

	public UnityEngine.Camera GarageCamera;
	
	
	public float ViewportRectY;
	
	public float ViewportRectHeight;
	

	public float ViewportRectXiPhone5 = 0.05f;
	
	public float ViewportRectXiPhone3 = 0.025f;
	
	public float ViewportRectXiPad = -0.01f;
	
	public bool needupdate = true;
	
	// Update is called once per frame
	void Update () {
	
		if(needupdate==true)
		{
			// Rect is a struct, so the copy is edited and then assigned back.
			Rect i = GarageCamera.rect;
			
			// Widest first: 16:9 (1.78) takes this branch, 3:2 the next, 4:3 (1.33) the last.
			// Below 1.32 nothing changes, yet needupdate still clears.
			if(uICamera.aspect>=1.7)
			{
				i.x = ViewportRectXiPhone5;
			
				i.y = ViewportRectY;
			
				i.height = ViewportRectHeight;
		
				GarageCamera.rect = i;
			}
			else if(uICamera.aspect>=1.5)
			{
				i.x = ViewportRectXiPhone3;
			
				i.y = ViewportRectY;
			
				i.height = ViewportRectHeight;
		
				GarageCamera.rect = i;
			}
			else if(uICamera.aspect>=1.32)
			{
				i.x = ViewportRectXiPad;
			
				i.y = ViewportRectY;
			
				i.height = ViewportRectHeight;
		
				GarageCamera.rect = i;
			}
			
			needupdate = false;
		}
	}
}
