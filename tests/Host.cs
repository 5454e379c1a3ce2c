using System;
using System.IO;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

// The stand-ins hold static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// PlayMaker's part: enter the action, then update it each frame while it runs.
static class Host
{
	public static Fsm Run(FsmStateAction action, Fsm fsm = null, int frames = 3)
	{
		action.Fsm = fsm ?? new Fsm(new GameObject("owner"));
		action.OnEnter();
		for (int i = 0; i < frames && !action.Finished; i++)
		{
			action.OnUpdate();
		}
		return action.Fsm;
	}

	// What the run writes to the console.
	public static string Output(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			run();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static FsmEvent E(string name)
	{
		return new FsmEvent(name);
	}
}
