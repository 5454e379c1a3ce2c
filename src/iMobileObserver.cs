/*
 * Bridges ad status callbacks into PlayMaker. In Awake the object registers its own name with the
 * ad plugin, and in Start it caches every PlayMakerFSM on fsmObj. Each status handler, when its
 * flag is on, logs the value and sets a bool variable or sends an event on the cached FSMs whose
 * name equals fsmName. SendEvent and SetBool work from the array filled in Start.
 */
using UnityEngine;

public class iMobileObserver : MonoBehaviour
{
	
	//補足：Start()用---------------------------------------------------------------------
	public GameObject fsmObj;
	/// <summary>
	/// Only FSMs on fsmObj with exactly this name receive events and variable writes.
	/// </summary>
	public string fsmName;
	
	//補足：Ready-Fail---------------------------------------------------------------------
	
	public string variablesReadyFailName;
	public bool spotDidReady = false;
	public bool spotDidFail = false;
	public string readyFailEevent;
	
	//補足：Click---------------------------------------------------------------------
	
	public string variablesClickName;
	public bool spotDidClick = false;
	
	//補足：Close---------------------------------------------------------------------
	
	public string variablesCLoseName;
	public bool spotDidClose = false;
	
	//補足：Show-----------------------------------------------------------------------
	public bool spotDidShow = false;
	public string showEevent;
	
	//補足：ここまでPlayMaker用-----------------------------------------------------------------------
	
	
	PlayMakerFSM[] FSMs;
	
	
	private void Awake()
	{
		IMobileSdkAdsUnityPlugin.addObserver(gameObject.name);
	}
	
	void Start ()
	{
		FSMs = fsmObj.GetComponents<PlayMakerFSM>();

	}
	
	void SendEvent(string eventName)
	{
		foreach (var FSM in FSMs)
		{
			if(FSM.FsmName == fsmName)
			{
				FSM.Fsm.Event(eventName);
			}
		}
		
	}
	
	void SetBool(string variablesName, bool boolValue)
	{
		// An empty variable name skips the write, so a handler can still send its event without
		// touching any variable.
		if(variablesName != string.Empty)
		{
			foreach (var FSM in FSMs)
			{
				if(FSM.FsmName == fsmName)
				{
					FSM.FsmVariables.GetFsmBool(variablesName).Value = boolValue;
				}	
			}
		}
	}
	
	
	private void imobileSdkAdsSpotDidReady(string value)
	{
		
		if(spotDidReady == true)
		{
			Debug.Log("imobileSdkAdsSpotDidReady:"+value);
			// Ready and Fail write the same variable, true here and false on failure, and send the
			// same event, so one transition can branch on the value.
			SetBool(variablesReadyFailName, true);
			SendEvent(readyFailEevent);
		}
		
	}
	
	private void imobileSdkAdsSpotDidFail(string value)
	{
		
		if(spotDidFail == true)
		{
			Debug.Log("imobileSdkAdsSpotDidFail:"+value);
			SetBool(variablesReadyFailName, false);
			SendEvent(readyFailEevent);
		}
		
	}
	
	private void imobileSdkAdsSpotDidShow(string value)
	{
		if(spotDidShow == true)
		{
			Debug.Log("imobileSdkAdsSpotDidShow:"+value);
			SendEvent(showEevent);
		}
		
	}
	
	
	private void imobileSdkAdsSpotDidClick(string value)
	{
		if(spotDidClick == true)
		{
			Debug.Log("imobileSdkAdsSpotDidClick:"+value);
			SetBool(variablesClickName, true);
		}
		
	}
	
	private void imobileSdkAdsSpotDidClose(string value)
	{
		if(spotDidClose == true)
		{
			Debug.Log("imobileSdkAdsSpotDidClose:"+value);
			SetBool(variablesCLoseName, true);
		}
		
	}
	

}
