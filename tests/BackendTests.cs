/*
 * Exercises the NCMB save, login and query actions against the NCMB classes. Seed creates records
 * and Records reads them back. Records only returns a list when FindAsync runs its callback before
 * returning, since it hands back whatever the callback stored. Slots builds fresh output strings
 * for the query actions to fill. The login test sets NCMBServer.Deferred so answers arrive only on
 * NCMBServer.Answer, and clears it in finally so other tests get immediate answers again.
 */
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using NCMB;
using Xunit;

public class BackendTests
{
	static List<NCMBObject> Records(string className)
	{
		List<NCMBObject> found = null;
		// found is set only by the callback, so if that has not run yet, Records returns null.
		new NCMBQuery<NCMBObject>(className).FindAsync((list, e) => found = list);
		return found;
	}

	static void Seed(string className, string name, int score, float time)
	{
		NCMBObject record = new NCMBObject(className);
		record["name"] = name;
		record["score"] = score;
		record["time"] = time;
		record.SaveAsync();
	}

	static FsmString[] Slots(int count)
	{
		FsmString[] slots = new FsmString[count];
		for (int i = 0; i < count; i++)
		{
			slots[i] = new FsmString();
		}
		return slots;
	}

	[Fact]
	public void LoginSucceedsOnlyWithTheUsersPassword()
	{
		// Seeds a user record named ann with password secret for the login attempts below.
		Host.Run(new Save { className = "user", searchKey = new FsmString { IsNone = true }, stringKey = new FsmString[] { "userName", "password" }, stringValue = new FsmString[] { "ann", "secret" }, intKey = new FsmString[0], floatKey = new FsmString[0] });
		Login login = new Login { id = "ann", password = "secret", isSuccess = Host.E("isSuccess"), isFailure = Host.E("isFailure") };
		// The server answers after the action has entered.
		NCMBServer.Deferred = true;
		try
		{
			// The first run enters with the right password and Answer delivers its reply. The same
			// fsm is reused afterwards, so both events collect in one SentEvents list in order.
			Fsm fsm = Host.Run(login);
			NCMBServer.Answer();
			login.password = "wrong";
			// A second attempt uses a wrong password on the same action and fsm. The expected
			// order, isSuccess then isFailure, ties each answer to its attempt.
			Host.Run(login, fsm);
			NCMBServer.Answer();
			Assert.Equal(new[] { "isSuccess", "isFailure" }, fsm.SentEvents);
		}
		finally
		{
			NCMBServer.Deferred = false;
		}
	}

	[Fact]
	public void SaveCreatesOverwritesByObjectIdOrCreatesWhenNothingMatches()
	{
		// searchValue is empty, so the objectId search finds nothing and the first run creates a
		// record with name ann, score 5 and time 1.5.
		Save save = new Save { className = "Score", searchKey = "objectId", searchValue = "", stringKey = new FsmString[] { "name" }, stringValue = new FsmString[] { "ann" }, intKey = new FsmString[] { "score" }, intValue = new FsmInt[] { 5 }, floatKey = new FsmString[] { "time" }, floatValue = new FsmFloat[] { 1.5f } };
		Host.Run(save);
		NCMBObject record = Records("Score")[0];
		Assert.Equal(new object[] { "ann", 5, 1.5f }, new[] { record["name"], record["score"], record["time"] });
		// Searching by the record's own ObjectId makes the second run overwrite it, changing name
		// to bob.
		save.searchValue = record.ObjectId;
		save.stringValue[0] = "bob";
		Host.Run(save);
		Assert.Equal("bob", Records("Score")[0]["name"]);
		// A name search for zed matches nothing, so a second record with the same values is
		// created, giving two bobs. The first record keeps its CreateDate, showing the earlier
		// overwrite did not replace it.
		save.searchKey = "name";
		save.searchValue = "zed";
		Host.Run(save);
		Assert.Equal(new object[] { "bob", "bob" }, Records("Score").ConvertAll(r => r["name"]));
		Assert.Equal(record.CreateDate, Records("Score")[0].CreateDate);
	}

	[Fact]
	public void SaveStringAndSaveStringOrIntWriteTheirFields()
	{
		// With searchKey unset, this writes a new Note with text hi.
		Host.Run(new SaveString { className = "Note", searchKey = new FsmString { IsNone = true }, key = new FsmString[] { "text" }, value = new FsmString[] { "hi" } });
		Assert.Equal("hi", Records("Note")[0]["text"]);
		// Searching text for hi finds that note, so the run overwrites it with text ho and count 2
		// and sends isSuccess.
		SaveStringOrInt save = new SaveStringOrInt { className = "Note", searchKey = "text", searchValue = "hi", stringKey = "text", intKey = "count", stringValue = new FsmString[] { "ho" }, intValue = new FsmInt[] { 2 }, isSuccess = Host.E("isSuccess") };
		Assert.Equal(new[] { "isSuccess" }, Host.Run(save).SentEvents);
		Assert.Equal(new object[] { "ho", 2 }, new[] { Records("Note")[0]["text"], Records("Note")[0]["count"] });
		// An unset key leaves its field out.
		save.searchKey = new FsmString { IsNone = true };
		// With searchKey unset as well, this run adds a second note rather than overwriting the
		// first, so the checks read index 1.
		save.intKey = new FsmString { IsNone = true, Value = "" };
		Host.Run(save);
		Assert.False(Records("Note")[1].ContainsKey(""));
		Assert.Equal("ho", Records("Note")[1]["text"]);
	}

	[Theory]
	[InlineData(typeof(StoreDate))]
	[InlineData(typeof(StoreString))]
	public void StoreDateAndStoreStringFillTheMatchesFields(Type type)
	{
		Seed("Player", "cat", 4, 2.5f);
		// dynamic lets one body drive both action types, which share these member names. A member
		// missing from either type would only fail at run time.
		dynamic action = Activator.CreateInstance(type);
		action.Reset();
		action.className = "Player";
		action.searchKey = "name";
		action.searchValue = "cat";
		action.key = new FsmString[] { "score", "missing" };
		action.value = Slots(2);
		// The second slot is preset to kept because the key missing is not on the record, and the
		// assertion expects that slot left untouched. Meanwhile the int score 4 is stored as the
		// string 4.
		action.value[1].Value = "kept";
		action.isSuccess = Host.E("isSuccess");
		action.isFailure = Host.E("isFailure");
		Fsm fsm = Host.Run(action);
		Assert.Equal(new[] { "4", "kept" }, new string[] { action.value[0].Value, action.value[1].Value });
		// Rerunning on the same fsm with a name that matches nothing makes the second event
		// isFailure.
		action.searchValue = "nobody";
		Host.Run(action, fsm);
		Assert.Equal(new[] { "isSuccess", "isFailure" }, fsm.SentEvents);
	}

	[Fact]
	public void StoreStringArrayReadsAPageInOrder()
	{
		Seed("Rank", "a", 1, 0f);
		Seed("Rank", "b", 3, 0f);
		Seed("Rank", "c", 2, 0f);
		// Descending by score with skip 0 and two slots gives b (3) then c (2). value1 takes the
		// name and value2 takes the score, as strings.
		StoreStringArray action = new StoreStringArray { className = "Rank", orderKey = "score", orderBy = StoreStringArray.OrderBy.Descending, searchKey = "name", searchSubKey = "score", skip = 0, value1 = Slots(2), value2 = Slots(2), isSuccess = Host.E("isSuccess") };
		Host.Run(action);
		Assert.Equal(new[] { "b", "c", "3", "2" }, new[] { action.value1[0].Value, action.value1[1].Value, action.value2[0].Value, action.value2[1].Value });
		action.orderBy = StoreStringArray.OrderBy.Ascending;
		// Ascending with skip 1 drops a (1) and reads c (2) then b (3). The third slot has no
		// record left to take and stays null.
		action.skip = 1;
		action.value1 = Slots(3);
		Host.Run(action);
		Assert.Equal(new[] { "c", "b", null }, new[] { action.value1[0].Value, action.value1[1].Value, action.value1[2].Value });
	}

	/// <summary>
	/// Builds a query ordered by score, highest first as the tests show, over records created
	/// within one day. It stores name, score and time of the first field set into two-slot arrays,
	/// and the second and third sets are empty.
	/// </summary>
	static StoreFromTimeStamp TimeStampQuery(string className, string day)
	{
		StoreFromTimeStamp action = new StoreFromTimeStamp();
		action.Reset();
		action.className = className;
		action.orderField = "score";
		action.orderBy = StoreFromTimeStamp.OrderBy.newest_descending;
		action.subOrderField = new FsmString { IsNone = true };
		action.timeStamp = StoreFromTimeStamp.TimeTiming.createDate;
		// Both bounds are the same day, in the M/d/yyyy form that the callers pass.
		action.startDay = action.endDay = day;
		action.skip = 0;
		action.fieldStringKey1 = "name";
		action.fieldIntKey1 = "score";
		action.fieldFloatKey1 = "time";
		action.storeStringValue1 = Slots(2);
		action.storeIntValue1 = new FsmInt[] { 0, 0 };
		action.storeFloatValue1 = new FsmFloat[] { 0f, 0f };
		action.storeStringValue2 = action.storeStringValue3 = new FsmString[0];
		action.storeIntValue2 = action.storeIntValue3 = new FsmInt[0];
		action.storeFloatValue2 = action.storeFloatValue3 = new FsmFloat[0];
		action.isSuccess = Host.E("isSuccess");
		action.isFailure = Host.E("isFailure");
		return action;
	}

	[Fact]
	public void StoreFromTimeStampReadsInOrderWithinTheDays()
	{
		Seed("Race", "slow", 5, 9.5f);
		Seed("Race", "fast", 9, 7.25f);
		Seed("Race", "mid", 7, 8f);
		// Today's query sees all three seeded records. Ordered by score, it fills the two slots
		// with fast (9) and mid (7) and leaves out slow (5).
		StoreFromTimeStamp today = TimeStampQuery("Race", DateTime.Now.ToString("M/d/yyyy"));
		Assert.Equal(new[] { "isSuccess" }, Host.Run(today).SentEvents);
		Assert.Equal(new[] { "fast", "mid" }, new[] { today.storeStringValue1[0].Value, today.storeStringValue1[1].Value });
		Assert.Equal(new[] { 9, 7 }, new[] { today.storeIntValue1[0].Value, today.storeIntValue1[1].Value });
		Assert.Equal(new[] { 7.25f, 8f }, new[] { today.storeFloatValue1[0].Value, today.storeFloatValue1[1].Value });
		// A past day matches none of the records just created, so the first slot stays null.
		StoreFromTimeStamp past = TimeStampQuery("Race", "6/24/2015");
		Host.Run(past);
		Assert.Null(past.storeStringValue1[0].Value);
		// The days filter only in a date mode, and only when both are set.
		past.timeStamp = StoreFromTimeStamp.TimeTiming.noUse;
		past.startDay = past.endDay = "";
		Host.Run(past);
		Assert.Equal("fast", past.storeStringValue1[0].Value);
		StoreFromTimeStamp open = TimeStampQuery("Race", "6/24/2015");
		// With only startDay set, the day filter is off and the past date no longer hides the
		// records.
		open.endDay = new FsmString { IsNone = true };
		Host.Run(open);
		Assert.Equal("fast", open.storeStringValue1[0].Value);
		StoreFromTimeStamp byTime = TimeStampQuery("Race", DateTime.Now.ToString("M/d/yyyy"));
		// The float search on time 7.25 leaves only fast, so the second slot stays null.
		byTime.searchFloatKey = new FsmString[] { "time" };
		byTime.searchFloatValue = new FsmFloat[] { 7.25f };
		Host.Run(byTime);
		Assert.Equal(new[] { "fast", null }, new[] { byTime.storeStringValue1[0].Value, byTime.storeStringValue1[1].Value });
		// A class with no records sends isFailure.
		Assert.Equal(new[] { "isFailure" }, Host.Run(TimeStampQuery("Empty", "6/24/2015")).SentEvents);
	}
}
