// Stand-in for the Everyplay SDK, a game video recording and sharing service that can't be had
// here: it keeps the recording state; the device's abilities are fields that a host may set, and
// its report that recording is ready comes through ReportReadyForRecording. Nothing is recorded or
// shown.
using System;
using UnityEngine;

public static class Everyplay
{
	public static bool Supported = true;
	public static bool RecordingSupported = true;
	public static bool FaceCamVideoRecordingSupported = true;

	static bool recording;
	static bool paused;
	static bool faceCamSession;

	public static bool LowMemoryDevice { get; private set; }

	public static event Action<bool> ReadyForRecording;

	public static void Initialize()
	{
		Debug.Log("Everyplay initialized");
	}

	public static void ReportReadyForRecording(bool ready)
	{
		if (ReadyForRecording != null)
		{
			ReadyForRecording(ready);
		}
	}

	public static bool IsSupported()
	{
		return Supported;
	}

	public static bool IsRecordingSupported()
	{
		return RecordingSupported;
	}

	public static bool FaceCamIsVideoRecordingSupported()
	{
		return FaceCamVideoRecordingSupported;
	}

	public static void StartRecording()
	{
		recording = true;
		paused = false;
	}

	public static void StopRecording()
	{
		recording = false;
		paused = false;
	}

	public static void PauseRecording()
	{
		paused = recording;
	}

	public static void ResumeRecording()
	{
		paused = false;
	}

	public static bool IsRecording()
	{
		return recording;
	}

	public static bool IsPaused()
	{
		return paused;
	}

	public static void FaceCamStartSession()
	{
		faceCamSession = true;
	}

	public static void FaceCamStopSession()
	{
		faceCamSession = false;
	}

	public static bool FaceCamIsSessionRunning()
	{
		return faceCamSession;
	}

	public static void SetLowMemoryDevice(bool enabled)
	{
		LowMemoryDevice = enabled;
	}

	public static void Show()
	{
		Debug.Log("Everyplay show");
	}

	public static void ShowSharingModal()
	{
		Debug.Log("Everyplay show sharing modal");
	}

	public static void PlayLastRecording()
	{
		Debug.Log("Everyplay play last recording");
	}
}
