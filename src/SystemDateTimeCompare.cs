/*
 * Parses two date-time strings, converts both to local time and sends one of three events by how
 * they compare, then finishes in the same step.
 */
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.System)]
	[Tooltip("Gets system date and time info and stores it in a string variable. An optional format string gives you a lot of control over the formatting (see online docs for format syntax).")]
	public class SystemDateTimeCompare : FsmStateAction
	{
		public FsmString time1;
		public FsmString time2;

		[Tooltip("Event sent if Time 1 equals Time 2")]
		public FsmEvent sameTime;

		[Tooltip("Event sent if Time 1 is old time")]
		public FsmEvent time1isOld;

		[Tooltip("Event sent if Time 1 is new time")]
		public FsmEvent time1isNew;


		public override void Reset()
		{
			// The default Time 1 is earlier than the default Time 2, so an untouched action sends
			// time1isOld.
			time1 = "01/01/2015 01:01";
			time2 = "02/02/2015 01:01";

		}
		
		public override void OnEnter()
		{
			DateTime dateTime1 = DateTime.Parse(time1.Value).ToLocalTime();

			DateTime dateTime2 = DateTime.Parse(time2.Value).ToLocalTime();
			
			// The three tests exclude each other, so for any pair that parses exactly one of the
			// three branches runs.
			if(DateTime.Compare(dateTime1, dateTime2) == 0)
			{
				Fsm.Event(sameTime);
			}

			if(DateTime.Compare(dateTime1, dateTime2) < 0)
			{
				Fsm.Event(time1isOld);
			}

			if(DateTime.Compare(dateTime1, dateTime2) > 0)
			{
				Fsm.Event(time1isNew);
			}
			
			Finish();
		}
	}
}
