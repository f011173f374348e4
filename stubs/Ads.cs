// Stand-ins for the ad SDKs (the AdManager wrapper, ConsoliAds, AdColony, Unity Ads): they show no ad
// and print what they were asked.
using System;
using UnityEngine;

public static class AdManager
{
	public static void Ads() { Debug.Log("AdManager: interstitial ad asked for"); }
	public static void VideoAds() { Debug.Log("AdManager: video ad asked for"); }
}

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();

	public void HideBanner() { Debug.Log("ConsoliAds: banner hidden"); }

	public string MoreFunURL()
	{
		Debug.Log("ConsoliAds: more-games address asked for");
		return "about:more-games";
	}
}

namespace AdColony
{
	public static class Ads
	{
		public static readonly SharedObject SharedGameObject = new SharedObject();
		public static void DestroyAd(string id) { Debug.Log("AdColony: DestroyAd " + id); }
	}

	/// <summary>Runs queued actions on the main loop's next frame; any thread may queue.</summary>
	public class SharedObject
	{
		public void EnqueueAction(Action action) { Loop.mainThread.Enqueue(action); }
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>Unity Ads: the scripts only name its namespace.</summary>
	public static class Advertisement { }
}
