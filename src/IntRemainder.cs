/*
 * Replaces intVariable with its remainder after dividing by remainder, on entry and then each
 * frame if everyFrame is set; a zero divisor makes % throw DivideByZeroException.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Math)]
	[Tooltip("Remainders a value to an Integer Variable.")]
	public class IntRemainder : FsmStateAction
	{
		[RequiredField]
		[UIHint(UIHint.Variable)]
		public FsmInt intVariable;
		
		[RequiredField]
		public FsmInt remainder;
		
		public bool everyFrame;
		
		public override void Reset()
		{
			intVariable = null;
			remainder = null;
			everyFrame = false;
		}
		
		public override void OnEnter()
		{
			// C# % keeps the dividend's sign, so -7 % 3 gives -1 and 7 % -3 gives 1.
			intVariable.Value %= remainder.Value;
				
			if (!everyFrame)
			{
				Finish();	
			}
		}
		
		public override void OnUpdate()
		{
			intVariable.Value %= remainder.Value;
		}
	}
}
