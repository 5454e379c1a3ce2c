/*
 * Parses a date-time string, shifts it by a whole number of days and stores the result formatted
 * with the given pattern, once or every frame.
 */
using System;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.RealTime)]
	[Tooltip("Gets system date and time info and stores it in a string variable. An optional format string gives you a lot of control over the formatting (see online docs for format syntax).")]	
	public class GetSystemDateTimeAddDays : FsmStateAction
	{
		[Tooltip("Optional format string. E.g., MM/dd/yyyy HH:mm")]
		public FsmString format;
		public FsmString time;
		public FsmInt addDays;
		
		[UIHint(UIHint.Variable)]
		[Tooltip("Store System DateTime as a string.")]
		public FsmString storeString;
		
		[Tooltip("Repeat every frame.")]
		public bool everyFrame;
		
		public override void Reset()
		{
			storeString = null;
			format = "MM/dd/yyyy HH:mm";
			time = "01/01/2015 01:01";
			addDays = 1;
		}
		
		public override void OnEnter()
		{
			// Parse and ToString both follow the current culture; with a slash date separator, the
			// defaults of 01/01/2015 01:01 plus 1 day give 01/02/2015 01:01. A negative addDays
			// moves back in time, and unparsable text throws a FormatException.
			storeString.Value = DateTime.Parse(time.Value).AddDays(addDays.Value).ToString(format.Value);
			
			if (!everyFrame)
			{
				Finish();
			}
		}
		
		public override void OnUpdate()
		{
			// Each frame recomputes from the same inputs, so the output changes only when time,
			// addDays or format change.
			storeString.Value = DateTime.Parse(time.Value).AddDays(addDays.Value).ToString(format.Value);
		}
	}
}
