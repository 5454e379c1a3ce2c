// Stand-in for the i-mobile ad SDK's Unity plugin, an ad service that can't be had here: it keeps
// the spots and the observers, and reports to the observers as the native plugin does, by
// SendMessage(report, spotId) to each observer's GameObject. No ad is shown.
using System.Collections.Generic;
using UnityEngine;

public static class IMobileSdkAdsUnityPlugin
{
	public enum AdType
	{
		INLINE,
	}

	public enum AdAlignPosition
	{
		CENTER,
	}

	public enum AdValignPosition
	{
		TOP,
	}

	static readonly List<string> observers = new List<string>();
	static readonly HashSet<string> spots = new HashSet<string>();

	public static void addObserver(string gameObjectName)
	{
		if (!observers.Contains(gameObjectName))
		{
			observers.Add(gameObjectName);
		}
	}

	public static void removeObserver(string gameObjectName)
	{
		observers.Remove(gameObjectName);
	}

	public static void registerFullScreen(string publisherId, string mediaId, string spotId)
	{
		Debug.Log("i-mobile full screen spot " + spotId + " (publisher " + publisherId + ", media " + mediaId + ")");
		spots.Add(spotId);
	}

	public static void registerInline(string publisherId, string mediaId, string spotId)
	{
		Debug.Log("i-mobile inline spot " + spotId + " (publisher " + publisherId + ", media " + mediaId + ")");
		spots.Add(spotId);
	}

	// A registered spot gets ready; any other fails.
	public static void start(string spotId)
	{
		Report(spots.Contains(spotId) ? "imobileSdkAdsSpotDidReady" : "imobileSdkAdsSpotDidFail", spotId);
	}

	public static void show(string spotId)
	{
		Debug.Log("i-mobile show " + spotId);
		Report("imobileSdkAdsSpotDidShow", spotId);
	}

	public static void show(string spotId, AdType adType, AdAlignPosition alignPosition, AdValignPosition valignPosition)
	{
		Debug.Log("i-mobile show " + spotId + ": " + adType + " " + alignPosition + " " + valignPosition);
		Report("imobileSdkAdsSpotDidShow", spotId);
	}

	static void Report(string report, string spotId)
	{
		foreach (string name in observers.ToArray())
		{
			GameObject observer = GameObject.Find(name);
			if (observer != null)
			{
				observer.SendMessage(report, spotId);
			}
		}
	}
}
