// A plain stand-in for the ad service, not the service: no ad is fetched or shown; each one is
// reported as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady(string placementId)
		{
			return true;
		}

		public static void Show()
		{
			Advertisement.Show("video", null);
		}

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Console.WriteLine("Ad: " + placementId);
			showOptions?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
