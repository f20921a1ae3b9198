/*
 * Tracks pointers held on this UI element in shared static state. existTouch stays true while any
 * pointer is down; idTouch holds the newest press, or after a release the oldest pointer still
 * held.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class RotateCamera : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	public static bool existTouch;
	public static int idTouch;

	public static List<int> touchesOnButton = new List<int>();

	/// <summary>
	/// Statics outlive scene reloads, so Awake clears them.
	/// </summary>
	void Awake(){
		existTouch = false;
		touchesOnButton = new List<int> ();
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		existTouch = true;
		idTouch = eventData.pointerId;
		touchesOnButton.Add (eventData.pointerId);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		touchesOnButton.Remove (eventData.pointerId);
		if (touchesOnButton.Count == 0)
			existTouch = false;
		else
			idTouch = touchesOnButton[0];
	}

}
