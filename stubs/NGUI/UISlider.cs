// Stand-in for NGUI's UISlider: keeps its value. The UI's side (sliding it, then calling the handler
// wired to it) is played by the example and the tests.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float value;
}
