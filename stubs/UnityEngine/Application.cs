// Stand-in for the Unity engine's Application, Time, Debug and Mathf: the members that the actions
// call, run on this machine instead of a device. Not the engine.
using System;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		Japanese,
		Unknown,
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork,
	}

	public static class Application
	{
		static NetworkReachability? reachability;

		// The app's own writable folder.
		public static string persistentDataPath
		{
			get
			{
				string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PlayMakerActions");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		// The language of the current UI culture, as the device's language.
		public static SystemLanguage systemLanguage
		{
			get
			{
				string name = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
				SystemLanguage language;
				if (name.Length == 2 && Enum.TryParse(new CultureInfo(name).EnglishName, out language))
				{
					return language;
				}
				return SystemLanguage.Unknown;
			}
		}

		// The machine's state unless a host has set one.
		public static NetworkReachability internetReachability
		{
			get
			{
				if (reachability.HasValue)
				{
					return reachability.Value;
				}
				return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
			set { reachability = value; }
		}

		// No renderer here: the capture is a blank 1x1 PNG image.
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.Combine(persistentDataPath, filename);
			File.WriteAllBytes(path, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGNgYGAAAAAEAAH2FzhVAAAAAElFTkSuQmCC"));
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}
	}

	public static class Time
	{
		// Seconds since the last frame, set by the host each frame.
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Mathf
	{
		public static int Max(params int[] values)
		{
			int max = 0;
			for (int i = 0; i < values.Length; i++)
			{
				if (i == 0 || values[i] > max)
				{
					max = values[i];
				}
			}
			return max;
		}
	}
}
