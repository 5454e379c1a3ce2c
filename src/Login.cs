using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
		[ActionCategory("MBaaS Nifty")]

		public class Login : FsmStateAction
		{
				[RequiredField]
				public FsmString id;
				[RequiredField]
				public FsmString password;
				public FsmEvent isSuccess;
				public FsmEvent isFailure;
				private bool login;

				public override void Reset ()
				{
						id = null;
						password = null;
						isSuccess = null;
						isFailure = null;
						login = false;
                }
				
                public override void OnEnter ()
				{
						Do ();
						Finish ();
				}

			
				void Do ()
				{
						// The SDK reports success by passing a null exception; each attempt sets
						// the login flag from its own result and sends isSuccess or isFailure
						// once the answer has come.
						NCMB.NCMBUser.LogInAsync (id.Value, password.Value, delegate(NCMB.NCMBException e) {
								login = e == null;
								Fsm.Event (login ? isSuccess : isFailure);
						});
				}
		}
}
