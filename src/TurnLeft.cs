/*
 * Holding this UI element sets the selected car's steering to -1, and releasing it sets steering
 * back to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TurnLeft : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	/// <summary>
	/// Both handlers read this field, so it must be assigned before the first press.
	/// </summary>
	public selectedgamecar selectedGameCar;


	public void OnPointerDown(PointerEventData eventData){

		selectedGameCar.mobilecarcontroller.steer = -1f;
	}

	public void OnPointerUp(PointerEventData eventData){

		selectedGameCar.mobilecarcontroller.steer = 0;
	}
}
