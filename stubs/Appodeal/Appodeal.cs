// Stand-in for the Appodeal ads SDK: nothing is fetched or shown and no reward is granted.
// It keeps what it was told, where the host can read it.
using System.Collections.Generic;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int REWARDED_VIDEO = 128;

		public static readonly List<string> disabledNetworks = new List<string>();
		public static readonly List<int> shown = new List<int>();
		public static string appKey;
		public static int initializedTypes;

		public static void disableNetwork(string network)
		{
			disabledNetworks.Add(network);
		}

		public static void initialize(string appKey, int adTypes)
		{
			Appodeal.appKey = appKey;
			initializedTypes |= adTypes;
		}

		/// <summary>False, and nothing kept, for a type that was not initialized.</summary>
		public static bool show(int adTypes)
		{
			if ((initializedTypes & adTypes) != adTypes)
				return false;
			shown.Add(adTypes);
			return true;
		}
	}
}
