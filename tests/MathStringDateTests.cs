/*
 * Checks the arithmetic, string and date actions by running them and comparing the values they
 * store. FloatRemainder's per-second case sets Time.deltaTime, which stays set for later tests.
 * IntRemainder is driven by hand through OnEnter and OnUpdate to show that everyFrame repeats the
 * work. The date expectations are fixed strings, so they rely on the clock the actions read
 * returning one fixed moment.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class MathStringDateTests
{
	[Fact]
	public void FloatRemainderPlainAndPerSecond()
	{
		// 7.5 mod 2 leaves 1.5.
		FloatRemainder action = new FloatRemainder { floatVariable = 7.5f, remainder = 2f };
		Host.Run(action);
		Assert.Equal(1.5f, action.floatVariable.Value);
		// Per second, remainder 2 at deltaTime 0.25 divides by 0.5.
		Time.deltaTime = 0.25f;
		// 1.75 mod 0.5 is 0.25, whereas plain mod 2 would leave 1.75 unchanged, so this value
		// tells the two modes apart.
		action = new FloatRemainder { floatVariable = 1.75f, remainder = 2f, perSecond = true };
		Host.Run(action);
		Assert.Equal(0.25f, action.floatVariable.Value);
	}

	[Fact]
	public void IntRemainderEveryFrameRepeatsOnUpdate()
	{
		IntRemainder action = new IntRemainder { intVariable = 17, remainder = 10, everyFrame = true };
		// The action is driven directly instead of through Host.Run so the test can check state
		// between OnEnter and OnUpdate: 17 mod 10 is 7, and the action stays unfinished.
		action.Fsm = new Fsm(null);
		action.OnEnter();
		Assert.Equal(7, action.intVariable.Value);
		Assert.False(action.Finished);
		// Changing remainder to 4 before OnUpdate shows each frame recomputes from the current
		// value: 7 mod 4 is 3.
		action.remainder.Value = 4;
		action.OnUpdate();
		Assert.Equal(3, action.intVariable.Value);
	}

	[Fact]
	public void StringSplitKeepsThePieceAtTheIndex()
	{
		StringSplit action = new StringSplit { text = "a,b,c", splitWord = ",", index = 1, storeString = new FsmString() };
		Host.Run(action);
		Assert.Equal("b", action.storeString.Value);
	}

	[Fact]
	public void GetSystemDateTimeAddDaysAndMinutes()
	{
		GetSystemDateTimeAddDays days = new GetSystemDateTimeAddDays();
		days.Reset();
		days.storeString = new FsmString();
		days.addDays = 31;
		Host.Run(days);
		// Adding 31 days and subtracting 62 minutes from the same clock reading give these strings
		// in MM/dd/yyyy HH:mm form.
		Assert.Equal("02/01/2015 01:01", days.storeString.Value);
		GetSystemDateTimeAddMinutes minutes = new GetSystemDateTimeAddMinutes();
		minutes.Reset();
		minutes.storeString = new FsmString();
		minutes.addMinutes = -62;
		Host.Run(minutes);
		Assert.Equal("12/31/2014 23:59", minutes.storeString.Value);
	}

	[Theory]
	[InlineData("01/01/2015 01:01", "02/02/2015 01:01", "old")]
	[InlineData("03/01/2015 01:01", "02/02/2015 01:01", "new")]
	[InlineData("02/02/2015 01:01", "02/02/2015 01:01", "same")]
	public void SystemDateTimeCompareSendsOneEvent(string time1, string time2, string sent)
	{
		// A time1 earlier than time2 sends old, a later one sends new, and an equal one sends
		// same. Exactly one event is expected each time.
		SystemDateTimeCompare action = new SystemDateTimeCompare { time1 = time1, time2 = time2, sameTime = Host.E("same"), time1isOld = Host.E("old"), time1isNew = Host.E("new") };
		Assert.Equal(new[] { sent }, Host.Run(action).SentEvents);
	}
}
