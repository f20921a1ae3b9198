// Stand-in for the Appodeal ad service: no ad is loaded until Load marks one; show of a loaded ad
// counts it as shown and unloads it. It pays and rewards nothing by itself.
using System.Collections.Generic;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int INTERSTITIAL = 1;
		public const int REWARDED_VIDEO = 2;

		public static IRewardedVideoAdListener rewardedVideoListener;
		public static List<int> loaded = new List<int>();
		public static List<int> shown = new List<int>();

		public static void Load(int adTypes)
		{
			loaded.Add(adTypes);
		}

		public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
		{
			rewardedVideoListener = listener;
		}

		public static bool isLoaded(int adTypes)
		{
			return loaded.Contains(adTypes);
		}

		public static bool show(int adTypes)
		{
			if (!loaded.Remove(adTypes))
				return false;
			shown.Add(adTypes);
			return true;
		}
	}
}

namespace AppodealAds.Unity.Common
{
	public interface IRewardedVideoAdListener
	{
		void onRewardedVideoLoaded();
		void onRewardedVideoFailedToLoad();
		void onRewardedVideoShown();
		void onRewardedVideoFinished(int amount, string name);
		void onRewardedVideoClosed();
	}
}
