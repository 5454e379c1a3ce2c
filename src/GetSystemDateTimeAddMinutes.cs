/*
 * Parses a date-time string, shifts it by a whole number of minutes and stores the result
 * formatted with the given pattern, once or every frame.
 */
using System;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.RealTime)]
	[Tooltip("Gets system date and time info and stores it in a string variable. An optional format string gives you a lot of control over the formatting (see online docs for format syntax).")]	
	public class GetSystemDateTimeAddMinutes : FsmStateAction
	{
		[Tooltip("Optional format string. E.g., MM/dd/yyyy HH:mm")]
		public FsmString format;
		public FsmString time;
		public FsmInt addMinutes;
		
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
			addMinutes = 1;
		}
		
		public override void OnEnter()
		{
			// With the defaults, 01/01/2015 01:01 plus 1 minute gives 01/01/2015 01:02. Adding 60
			// gives 02:01, and a shift that crosses midnight also changes the date. Parsing
			// follows the current culture and throws a FormatException on text it cannot read.
			storeString.Value = DateTime.Parse(time.Value).AddMinutes(addMinutes.Value).ToString(format.Value);
			
			if (!everyFrame)
			{
				Finish();
			}
		}
		
		public override void OnUpdate()
		{
			// Each frame recomputes from the input string rather than from the last result, so
			// minutes do not accumulate.
			storeString.Value = DateTime.Parse(time.Value).AddMinutes(addMinutes.Value).ToString(format.Value);
		}
	}
}
