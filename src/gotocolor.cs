/*
 * On an NGUI click, sets the garage camera's viewport x, y and height from inspector values,
 * choosing x by the UI camera's aspect ratio.
 */
using UnityEngine;

public class gotocolor : MonoBehaviour {
	
	public Camera uICamera;
	public Camera garageCamera;
	public float ViewportRectXiPhone5;
	public float ViewportRectXiPhone3;
	public float ViewportRectXiPad;
	public float ViewportRectY;
	public float ViewportRectHeight;
	
	
	void OnClick () {
	    Rect tmpRect = garageCamera.rect;
		// Thresholds run widest first, 1.7, then 1.5, then 1.32; e.g. aspect 1.5 takes the second
		// branch, and below 1.32 the rect is left as it was.
		if (uICamera.aspect >= 1.7)
		{
			Debug.Log("16:9");
			tmpRect.x = ViewportRectXiPhone5;
			tmpRect.y = ViewportRectY;
			tmpRect.height = ViewportRectHeight;
			garageCamera.rect = tmpRect;
		}
		else
		if (uICamera.aspect >= 1.5)
		{
			Debug.Log("iPhone3");
			tmpRect.x = ViewportRectXiPhone3;
			tmpRect.y = ViewportRectY;
			tmpRect.height = ViewportRectHeight;
			garageCamera.rect = tmpRect;
		}
		else
		if (uICamera.aspect >= 1.32)
		{
			Debug.Log("4:3");
			tmpRect.x = ViewportRectXiPad;
			tmpRect.y = ViewportRectY;
			tmpRect.height = ViewportRectHeight;
			garageCamera.rect = tmpRect;
		}	
	
	}
}
