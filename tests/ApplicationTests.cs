/*
 * Runs each application action through Host.Run and checks what it leaves behind: a file on disk,
 * a stored path, console output or the events it sends. The language and reachability tests change
 * process-wide state first. The culture test puts the old UI culture back in a finally block,
 * while the reachability test leaves its last value set.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class ApplicationTests
{
	[Fact]
	public void ApplicationCaptureScreenshotWritesAnImage()
	{
		string path = Path.Combine(Application.persistentDataPath, "shot.png");
		// Deleting the file first means a leftover image from an earlier run cannot make the byte
		// check pass.
		File.Delete(path);
		Host.Run(new ApplicationCaptureScreenshot { fileName = "shot.png" });
		Assert.Equal(0x89, File.ReadAllBytes(path)[0]);
	}

	[Fact]
	public void ApplicationGetDataPathWithAndWithoutAFileName()
	{
		ApplicationGetDataPath action = new ApplicationGetDataPath { fileName = "save.dat", storePath = new FsmString() };
		Host.Run(action);
		// With a file name, the stored path is the data path, a forward slash and the name. With
		// null, the second run expects the data path alone.
		Assert.Equal(Application.persistentDataPath + "/save.dat", action.storePath.Value);
		action.fileName = null;
		Host.Run(action);
		Assert.Equal(Application.persistentDataPath, action.storePath.Value);
	}

	[Fact]
	public void ApplicationOpenURLOpensTheURL()
	{
		Assert.Contains("https://example.com/help", Host.Output(() => Host.Run(new ApplicationOpenURL { url = "https://example.com/help" })));
	}

	[Theory]
	[InlineData("ja-JP", "japanese")]
	[InlineData("fr-FR", null)]
	public void GetSystemLanguageSendsTheLanguagesEvent(string culture, string sent)
	{
		CultureInfo ui = CultureInfo.CurrentUICulture;
		// Swapping the UI culture is how the test chooses the system language. The old culture
		// saved above is restored in finally, so later tests see the original.
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		try
		{
			GetSystemLanguage action = new GetSystemLanguage();
			action.Reset();
			// Only the first event slot is set. So ja-JP is expected to send japanese, while fr-FR
			// sends nothing and SingleOrDefault yields null.
			action.events[0] = Host.E("japanese");
			Assert.Equal(sent, Host.Run(action).SentEvents.SingleOrDefault());
		}
		finally
		{
			CultureInfo.CurrentUICulture = ui;
		}
	}

	[Theory]
	[InlineData(NetworkReachability.NotReachable, "offline")]
	[InlineData(NetworkReachability.ReachableViaCarrierDataNetwork, "online")]
	[InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, "wifi")]
	public void InternetReachabilitySendsTheStatesEvent(NetworkReachability state, string sent)
	{
		Application.internetReachability = state;
		InternetReachability action = new InternetReachability { offline = Host.E("offline"), online = Host.E("online"), onlineWifi = Host.E("wifi") };
		Assert.Equal(new[] { sent }, Host.Run(action).SentEvents);
	}
}
