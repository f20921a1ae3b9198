using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A touch joystick: _JoyOffset is the drag from where the finger went down, in stick radii and held
/// within the unit circle; it is zero again once the finger lifts.
/// </summary>
public class DynamicStick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
	public float radius = 100;
	public Vector2 _JoyOffset;

	private Vector2 downPosition;

	public void OnPointerDown (PointerEventData eventData)
	{
		downPosition = eventData.position;
	}

	public void OnDrag (PointerEventData eventData)
	{
		_JoyOffset = Vector2.ClampMagnitude((eventData.position - downPosition) / radius, 1);
	}

	public void OnPointerUp (PointerEventData eventData)
	{
		_JoyOffset = Vector2.zero;
	}
}
