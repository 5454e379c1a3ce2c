/*
 * Replaces a float variable with its remainder after division by another float, either once on
 * entry or every frame, optionally scaling the divisor by the frame time.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	
	[ActionCategory(ActionCategory.Math)]
	[Tooltip("Remainders a value to a Float Variable.")]
	public class FloatRemainder : FsmStateAction
	{
		[UIHint(UIHint.Variable)]
		[Tooltip("The Float variable to remainder to.")]
		[RequiredField]
		public FsmFloat floatVariable;
		
		[Tooltip("Amount to remainder.")]
		[RequiredField]
		public FsmFloat remainder;
		
		[Tooltip("Repeat every frame while the state is active.")]
		public bool everyFrame;

		[Tooltip("Used with Every Frame. Remainders the value over one second to make the operation frame rate independent.")]
		public bool perSecond;
		
		public override void Reset()
		{
			floatVariable = null;
			remainder = null;
			everyFrame = false;
			perSecond = false;
		}

		/// <summary>
		/// Executed when the action is entered
		/// </summary>
		public override void OnEnter()
		{
			DoFloatRemainder();
	
			if (!everyFrame)
			{
				Finish();
			}
		}

		/// <summary>
		/// Executed once per frame
		/// </summary>
		public override void OnUpdate()
		{
			DoFloatRemainder();
		}

		void DoFloatRemainder()
		{
			if (!perSecond)
			{
				// C# float % keeps the sign of the dividend: 7.5 % 2 gives 1.5 and -7.5 % 2 gives
				// -1.5, while a divisor of 0 yields NaN.
				floatVariable.Value %= remainder.Value;
			}
			else
			{
				// With perSecond the divisor is remainder times deltaTime; for example, 2 × 0.016
				// = 0.032 at about 60 fps, so the result depends on frame length.
				floatVariable.Value %= (remainder.Value * Time.deltaTime);
			}
		}
	}
}
