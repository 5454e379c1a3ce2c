/*
 * Drives the Everyplay actions by setting Everyplay's static flags, running an action through
 * Host.Run and reading the flags or console output back. Ask handles the query actions: it wires
 * isTrue, isFalse and storeResult, runs once, and asserts the single sent event matches the stored
 * bool before returning it. The recording test depends on call order, since pause, resume and stop
 * act on the session that start opened.
 */
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using Xunit;

public class EveryplayTests
{
	// Runs a query action and checks that its event agrees with the result it stored.
	static bool Ask(dynamic action)
	{
		action.isTrue = Host.E("isTrue");
		action.isFalse = Host.E("isFalse");
		action.storeResult = new FsmBool();
		Fsm fsm = Host.Run(action);
		Assert.Equal(action.storeResult.Value ? "isTrue" : "isFalse", fsm.SentEvents.Single());
		return action.storeResult.Value;
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void EveryplaySupportQueriesFollowTheDevice(bool able)
	{
		Everyplay.Supported = able;
		// RecordingSupported is set opposite to the other two flags, so each query is shown to
		// read its own flag rather than a shared one.
		Everyplay.RecordingSupported = !able;
		Everyplay.FaceCamVideoRecordingSupported = able;
		Assert.Equal(able, Ask(new EveryplayIsSupported()));
		Assert.Equal(!able, Ask(new EveryplayIsRecordingSupported()));
		Assert.Equal(able, Ask(new EveryplayFaceCamIsVideoRecordingSupported()));
	}

	[Fact]
	public void EveryplayInitStoresTheReadyReportAndSetLowMemoryDevice()
	{
		EveryplayInit init = new EveryplayInit { storeResult = new FsmBool() };
		Host.Run(init);
		// After the run, storeResult still follows each ReportReadyForRecording call, true and
		// then false.
		Everyplay.ReportReadyForRecording(true);
		Assert.True(init.storeResult.Value);
		Everyplay.ReportReadyForRecording(false);
		Assert.False(init.storeResult.Value);
		EveryplaySetLowMemoryDevice lowMemory = new EveryplaySetLowMemoryDevice();
		lowMemory.Reset();
		Host.Run(lowMemory);
		Assert.True(Everyplay.LowMemoryDevice);
	}

	[Fact]
	public void EveryplayRecordsPausesResumesAndStops()
	{
		Everyplay.RecordingSupported = Everyplay.FaceCamVideoRecordingSupported = true;
		Host.Run(new EveryplayStartRecording { recording = true, faceCamera = true });
		Assert.True(Everyplay.IsRecording() && Everyplay.FaceCamIsSessionRunning());
		Host.Run(new EveryplayPauseRecording());
		Assert.True(Everyplay.IsPaused());
		Host.Run(new EveryplayResumeRecording());
		Assert.False(Everyplay.IsPaused());
		Assert.True(Ask(new EveryplayIsRecording()));
		Host.Run(new EveryplayStopRecording());
		Host.Run(new EveryplayFaceCamStopSession());
		Assert.False(Everyplay.IsRecording() || Everyplay.FaceCamIsSessionRunning());
		Host.Run(new EveryplayStartRecording { recording = true, faceCamera = false });
		Assert.True(Everyplay.IsRecording() && !Everyplay.FaceCamIsSessionRunning());
		Host.Run(new EveryplayStopRecording());
		// With recording unsupported, start is expected to do nothing: neither recording nor the
		// face camera session begins.
		Everyplay.RecordingSupported = false;
		Host.Run(new EveryplayStartRecording { recording = true, faceCamera = true });
		Assert.False(Everyplay.IsRecording() || Everyplay.FaceCamIsSessionRunning());
	}

	[Fact]
	public void EveryplayShowsItsPages()
	{
		string output = Host.Output(() =>
		{
			Host.Run(new EveryplayShow());
			Host.Run(new EveryplayShowSharingModal());
			Host.Run(new EveryplayPlayLastRecording());
		});
		// Each action writes one line. Trim drops the final newline, so Split yields exactly three
		// entries to compare.
		Assert.Equal(new[] { "Everyplay show", "Everyplay show sharing modal", "Everyplay play last recording" }, output.Trim().Split('\n'));
	}
}
