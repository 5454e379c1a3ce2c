// Stand-in for SocialConnector, the plugin that opens the device's share sheet, which can't be had
// here: it logs what would be shared.
using UnityEngine;

public static class SocialConnector
{
	public static void Share(string text, string url, string textureUrl)
	{
		Debug.Log("Share: " + text + " " + url + " " + textureUrl);
	}
}
