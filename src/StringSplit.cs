/*
 * Splits a string and stores one piece of it, once or every frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.String)]
	public class StringSplit : FsmStateAction
	{
		[RequiredField]
		public FsmString text;
		
		[RequiredField]
		public FsmString splitWord;
		
		[RequiredField]
		public FsmInt index;

		public FsmString storeString;		

		public bool everyFrame = false;
		
		public override void Reset()
		{
			text = null;
			splitWord = null;
			index = null;
			storeString = null;
			everyFrame = false;
		}


		public override void OnEnter()
		{
			Do();
			if(!everyFrame)
				Finish();
		}
		
		public override void OnUpdate()
		{
			Do();
		}
		
		void Do()
		{
			// Only the first character of splitWord is used as the separator, so text "a-b-c" with
			// splitWord "-x" and index 1 gives "b".
			string[] result = text.Value.Split(splitWord.Value[0]);
			
			storeString.Value = result[index.Value];	
		}
	}
}
