#if UNITY_IOS
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Everyplay")]
	[Tooltip("FaceCamのサポートの確認をする(iOSのみでサポート)")]
	public class EveryplayFaceCamIsVideoRecordingSupported: FsmStateAction
	{
		[Tooltip("Event to send if the Bool variable is True.")]
		public FsmEvent isTrue;
		
		[Tooltip("Event to send if the Bool variable is False.")]
		public FsmEvent isFalse;
		
		[Tooltip("Store the result in a Bool variable.")]
		public FsmBool storeResult;
		
		public override void Reset()
		{
			isTrue = null;
			isFalse = null;
			storeResult = null;
		}
		
		//--------------------------------------------------------------------------------------
		
		public override void OnEnter()
		{
			storeResult.Value = Everyplay.FaceCamIsVideoRecordingSupported();
			Fsm.Event(storeResult.Value ? isTrue : isFalse);
			
			Finish();
		}
	}
	
	[ActionCategory("Everyplay")]
	[Tooltip("フロントカメラの接続を停止する")]
	public class EveryplayFaceCamStopSession: FsmStateAction
	{	
		public override void OnEnter()
		{
			if (Everyplay.FaceCamIsSessionRunning())
			{
				Everyplay.FaceCamStopSession();
			}

			Finish();
		}
	}

	[ActionCategory("Everyplay")]
	[Tooltip("初期化")]
	public class EveryplayInit: FsmStateAction
	{	
		[Tooltip("Event to send if the Bool variable is True.")]
		public FsmEvent isTrue;
		
		[Tooltip("Event to send if the Bool variable is False.")]
		public FsmEvent isFalse;
		
		[Tooltip("Store the result in a Bool variable.")]
		public FsmBool storeResult;
		
		public override void Reset()
		{
			isTrue = null;
			isFalse = null;
			storeResult = null;
		}

		public override void OnEnter()
		{
			Everyplay.Initialize();
			Everyplay.ReadyForRecording -= OnReadyForRecording;
			Everyplay.ReadyForRecording += OnReadyForRecording;

			Finish();
		}

		private void OnReadyForRecording(bool ready)
		{
			if (ready)
			{
				// Save this Result
				storeResult.Value = true;
			}
			else
			{
				// Save this Result
				storeResult.Value = false;
			}
			Fsm.Event(ready ? isTrue : isFalse);
		}
	}

	[ActionCategory("Everyplay")]
	[Tooltip("Everyplay recording stop.")]
	public class EveryplayIsRecording: FsmStateAction
	{
		[Tooltip("Event to send if the Bool variable is True.")]
		public FsmEvent isTrue;
		
		[Tooltip("Event to send if the Bool variable is False.")]
		public FsmEvent isFalse;
		
		[Tooltip("Store the result in a Bool variable.")]
		public FsmBool storeResult;
		
		public override void Reset()
		{
			isTrue = null;
			isFalse = null;
			storeResult = null;
		}
		
		//--------------------------------------------------------------------------------------

		public override void OnEnter()
		{
			storeResult.Value = Everyplay.IsRecording();

			Fsm.Event( Everyplay.IsRecording() ? isTrue : isFalse );

			Finish();
		}
	}

	[ActionCategory("Everyplay")]
	[Tooltip("デバイスやiOSのバージョンがEveryplayの録画をサポートしているか確認する")]
	public class EveryplayIsRecordingSupported: FsmStateAction
	{
		[Tooltip("Event to send if the Bool variable is True.")]
		public FsmEvent isTrue;
		
		[Tooltip("Event to send if the Bool variable is False.")]
		public FsmEvent isFalse;
		
		[Tooltip("Store the result in a Bool variable.")]
		public FsmBool storeResult;
		
		public override void Reset()
		{
			isTrue = null;
			isFalse = null;
			storeResult = null;
		}
		
		//--------------------------------------------------------------------------------------
		
		public override void OnEnter()
		{
			storeResult.Value = Everyplay.IsRecordingSupported();
			Fsm.Event(storeResult.Value ? isTrue : isFalse);
			
			Finish();
		}
	}

	[ActionCategory("Everyplay")]
	[Tooltip("デバイスやiOSのバージョンがEveryplayをサポートしているか確認する")]
	public class EveryplayIsSupported: FsmStateAction
	{
		[Tooltip("Event to send if the Bool variable is True.")]
		public FsmEvent isTrue;
		
		[Tooltip("Event to send if the Bool variable is False.")]
		public FsmEvent isFalse;
		
		[Tooltip("Store the result in a Bool variable.")]
		public FsmBool storeResult;
		
		public override void Reset()
		{
			isTrue = null;
			isFalse = null;
			storeResult = null;
		}
		
		//--------------------------------------------------------------------------------------

		public override void OnEnter()
		{
			storeResult.Value = Everyplay.IsSupported();
			Fsm.Event(storeResult.Value ? isTrue : isFalse);
			
			Finish();
		}
	}

	[ActionCategory("Everyplay")]
	[Tooltip("Everyplay recording stop.")]
	public class EveryplayPauseRecording : FsmStateAction
	{
		public override void OnEnter()
		{
			if (Everyplay.IsRecordingSupported() &&
			    Everyplay.IsRecording())
			{
				Everyplay.PauseRecording();
			}
			
			Finish();
		}
	}

	[ActionCategory("Everyplay")]
	[Tooltip("Play last recording movie.")]
	public class EveryplayPlayLastRecording: FsmStateAction
	{
		public override void OnEnter()
		{
			Everyplay.PlayLastRecording();

			Finish();
		}
	}

	[ActionCategory("Everyplay")]
	[Tooltip("Everyplay recording stop.")]
	public class EveryplayResumeRecording: FsmStateAction
	{
		public override void OnEnter()
		{
			if (Everyplay.IsRecordingSupported() &&
			    Everyplay.IsPaused())
			{
				Everyplay.ResumeRecording();
			}

			Finish();
		}
	}

	[ActionCategory("Everyplay")]
	[Tooltip("Everyplay init.")]
	public class EveryplaySetLowMemoryDevice: FsmStateAction
	{
	    public FsmBool enabled;
	    
		public override void Reset()
		{
			enabled = true;
		}
		
		//--------------------------------------------------------------------------------------

		public override void OnEnter()
		{
			Everyplay.SetLowMemoryDevice(enabled.Value);
			
			Finish();
		}
	}

	[ActionCategory("Everyplay")]
	[Tooltip("Everyplay HP show.")]
	public class EveryplayShow : FsmStateAction
	{
		public override void OnEnter()
		{
			Everyplay.Show();

			Finish();
		}
	}

	[ActionCategory("Everyplay")]
	[Tooltip("Show sharing modal.")]
	public class EveryplayShowSharingModal: FsmStateAction
	{
		public override void OnEnter()
		{
			Everyplay.ShowSharingModal();
			
			Finish();
		}
	}

	[ActionCategory("Everyplay")]
	[Tooltip("Everyplay recording start.")]
	public class EveryplayStartRecording: FsmStateAction
	{
		[RequiredField]
	    public FsmBool recording;

		[RequiredField]
		public FsmBool faceCamera;
	
		public override void Reset()
		{
			recording = null;
			faceCamera = null;
		}
		
		//--------------------------------------------------------------------------------------
		
		public override void OnEnter()
		{
			if (Everyplay.IsRecordingSupported())
			{
				if (Everyplay.FaceCamIsVideoRecordingSupported())
				{
					if (faceCamera.Value)
					{
						Everyplay.FaceCamStartSession();
					}
					else
					{
						Everyplay.FaceCamStopSession();
					}
				}

				if (recording.Value)
				{
					Everyplay.StartRecording();
				}
			}
			
			Finish();
		}
	}

	[ActionCategory("Everyplay")]
	[Tooltip("Everyplay recording stop.")]
	public class EveryplayStopRecording: FsmStateAction
	{
		public override void OnEnter()
		{
			if (Everyplay.IsRecording())
			{
				Everyplay.StopRecording();
			}

			Finish();
		}
	}
}
#endif
