/*
 * On an NGUI click, moves the garage camera's viewport to y 0.315 with an x chosen from its aspect
 * ratio.
 */
using UnityEngine;

public class fromcolor : MonoBehaviour {
	
	public Camera garageCamera;
	public float ViewportRectXiPhone5 = 0.05f;
	public float ViewportRectXiPhone3 = 0.025f;
	public float ViewportRectXiPad = -0.01f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () {

	    Rect tmpRect = garageCamera.rect;
		// Checked widest first: aspect 1.78 (1136 by 640) takes the first branch, 1.33 (1024 by
		// 768) the third, and anything under 1.32 leaves the rect unchanged.
		if (garageCamera.aspect >= 1.7)
		{
			Debug.Log("16:9");
			tmpRect.x = ViewportRectXiPhone5;
			tmpRect.y = 0.315f;
			garageCamera.rect = tmpRect;
		}
		else
		if (garageCamera.aspect >= 1.5)
		{
			Debug.Log("3:2");
			tmpRect.x = ViewportRectXiPhone3;
			tmpRect.y = 0.315f;
			garageCamera.rect = tmpRect;
		}
		else
		if (garageCamera.aspect >= 1.32)
		{
			Debug.Log("4:3");
			tmpRect.x = ViewportRectXiPad;
			tmpRect.y = 0.315f;
			garageCamera.rect = tmpRect;
		}	
	}
}
