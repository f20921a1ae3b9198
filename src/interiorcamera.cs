using UnityEngine;

public class interiorcamera : MonoBehaviour {
	
	public GameObject backCamera;
	
	private Event mouseEvent;
	private bool isDrag = false;
	public bool canDrag = true;
	private float xSpeed = 2.5f;

	/// <summary>
	/// OnGUI runs once per GUI event, so isDrag reflects only the latest event; any non-drag event
	/// clears it.
	/// </summary>
	void OnGUI () {
		
		if (Event.current.type == EventType.MouseDrag && canDrag)
	    {
			isDrag = true;
	    }
		else
		{
			isDrag = false;
		}

	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (isDrag)
		{
		}
	}
}
