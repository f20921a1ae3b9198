using UnityEngine;

/// <summary>
/// Has no behaviour yet.
/// </summary>
public class NGUI_OnClick_AdsShow : MonoBehaviour 
{		

	// Use this for initialization
	void Start () 
	{

	}




	// Update is called once per frame
	void Update () 
	{


	}
}
