/*
 * Compares the device language with each entry of a language list and sends the event paired with
 * that entry at the same index, then finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Application)]
	[Tooltip("Sends Events based on language")]
	public class GetSystemLanguage : FsmStateAction
	{
		[Tooltip("The language")]
		[RequiredField]
		[CompoundArray("Count","Language","Event")]
		[ActionSection("Logic")]
		public SystemLanguage[] language;
		
		[Tooltip("The event to send for that language")]
		[RequiredField]
		public FsmEvent[] events;
		
		public override void Reset()
		{
			language = new SystemLanguage[1];
			language[0] = SystemLanguage.Japanese;
			events = new FsmEvent[1];
			events[0] = null;
		}
		
		// Executed when this state is entered
		public override void OnEnter()
		{
			int langInd = 0;
			foreach(SystemLanguage lang in language)
			{
				// The events array is read at the same index as language, so it must be at least
				// as long, or this line throws.
				FsmEvent event_ = events[langInd];
				// Every matching entry sends its event, so a language listed twice fires both
				// paired events in list order.
				if(lang == Application.systemLanguage)
					Fsm.Event(event_);
				langInd++;
			}
			
			Finish ();
		}
	}
}
