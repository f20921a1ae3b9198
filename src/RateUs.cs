using UnityEngine;

public class RateUs : MonoBehaviour 
{
	public string applicationLinkAppStore;
	public string applicationLinkGooglePlay;
	
	/// <summary>
	/// Opens the applicationLinkGooglePlay address through Application.OpenURL.
	/// </summary>
	public void Rate()
	{
		Application.OpenURL(applicationLinkGooglePlay);
	}
}
