using UnityEngine;
using AppodealAds.Unity.Api;

public class InterstitialShow : MonoBehaviour
{
	public static InterstitialShow obj;

	void Awake ()
	{
		obj = this;
	}

	/// <summary>
	/// Shows an interstitial where one is loaded.
	/// </summary>
	public void ShowAd ()
	{
		if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
			Appodeal.show(Appodeal.INTERSTITIAL);
	}
}
