// Stand-in for NGUI's UILabel: keeps its text and colour; draws nothing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}
