// Stand-in for the Unity Ads service: no ad network is reached; a video shown is printed and
// reported Finished once initialized, Failed before.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static string gameId;

		public static void Initialize(string gameId)
		{
			Advertisement.gameId = gameId;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("video ad " + placementId + (gameId == null ? " not ready" : " shown"));
			options.resultCallback(gameId == null ? ShowResult.Failed : ShowResult.Finished);
		}
	}
}
