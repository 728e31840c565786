// Unity engine stand-in: UnityEngine.Advertisements, the ad service's stand-in: every ad is a
// placeholder that is watched to its end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed = 0, Skipped = 1, Finished = 2 }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
		public bool pause { get; set; }
	}

	public static class Advertisement
	{
		static bool s_Initialized;

		internal static void Reset() { s_Initialized = false; }

		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get { return s_Initialized; } }

		public static void Initialize(string gameId, bool testMode)
		{
			Console.WriteLine("Advertisement.Initialize " + gameId);
			s_Initialized = true;
		}

		/// <summary>True once initialised.</summary>
		public static bool isReady(string zoneId) { return s_Initialized; }

		/// <summary>Prints, then reports the placeholder ad as watched to its end.</summary>
		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("Advertisement.Show");
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}
