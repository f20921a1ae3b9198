// Stand-in for the Unity engine's pointer events: the example and the tests call the handlers as the
// event system would. Not the engine itself.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public int pointerId;
		public Vector2 position;
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag(PointerEventData eventData);
	}
}
