// Stand-in for PlayMaker, the FSM tool that hosts these actions in the game: the action base, the
// Fsm that an action sends its events to, and the component that owns an FSM. Not PlayMaker.
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public abstract class FsmStateAction
	{
		public Fsm Fsm { get; set; }

		public bool Finished { get; private set; }

		public virtual void Reset()
		{
		}

		public virtual void OnEnter()
		{
		}

		public virtual void OnUpdate()
		{
		}

		public void Finish()
		{
			Finished = true;
		}

		public void Log(string text)
		{
			Debug.Log(text);
		}

		public void LogError(string text)
		{
			Debug.LogError(text);
		}
	}

	public class Fsm
	{
		public Fsm(GameObject owner)
		{
			GameObject = owner;
		}

		public GameObject GameObject { get; }

		// The names of the events sent, in order.
		public List<string> SentEvents { get; } = new List<string>();

		public void Event(FsmEvent fsmEvent)
		{
			// A null event goes nowhere.
			if (fsmEvent != null)
			{
				Event(fsmEvent.Name);
			}
		}

		public void Event(string eventName)
		{
			Debug.Log("Event: " + eventName);
			SentEvents.Add(eventName);
		}

		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
		{
			if (ownerDefault == null)
			{
				return null;
			}
			return ownerDefault.OwnerOption == OwnerDefaultOption.UseOwner ? GameObject : ownerDefault.GameObject.Value;
		}
	}

	public class FsmEvent
	{
		public FsmEvent(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	public enum OwnerDefaultOption
	{
		UseOwner,
		SpecifyGameObject,
	}

	// The owner's GameObject, or the one specified.
	public class FsmOwnerDefault
	{
		public OwnerDefaultOption OwnerOption;
		public FsmGameObject GameObject;
	}

	public class FsmVariables
	{
		public FsmBool[] BoolVariables = new FsmBool[0];

		public FsmBool GetFsmBool(string name)
		{
			return System.Array.Find(BoolVariables, v => v.Name == name);
		}
	}
}

public class PlayMakerFSM : MonoBehaviour
{
	HutongGames.PlayMaker.Fsm fsm;

	public string FsmName;

	public HutongGames.PlayMaker.Fsm Fsm
	{
		get { return fsm ?? (fsm = new HutongGames.PlayMaker.Fsm(gameObject)); }
	}

	public HutongGames.PlayMaker.FsmVariables FsmVariables { get; } = new HutongGames.PlayMaker.FsmVariables();
}
