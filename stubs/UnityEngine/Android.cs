// Stand-in for the device behind the Unity engine's Java bridge: UnityPlayer's currentActivity gives
// a package manager that knows the packages on installedPackages. Not a device.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public static List<string> installedPackages = new List<string>();

		public T Call<T>(string methodName, params object[] args)
		{
			if (methodName == "getPackageManager" || methodName == "getLaunchIntentForPackage" && installedPackages.Contains((string)args[0]))
				return (T)(object)new AndroidJavaObject();
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject();
		}
	}
}
