// Does PlayMaker's part for a few actions: sets their fields as the FSM's inspector would, enters
// them, updates them while they run, and prints what they stored and which events they sent.
using System;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

static class Program
{
	static void Run(FsmStateAction action, Fsm fsm)
	{
		action.Fsm = fsm;
		int sent = fsm.SentEvents.Count;
		action.OnEnter();
		// An event leaves the state through its transition.
		while (!action.Finished && fsm.SentEvents.Count == sent)
		{
			action.OnUpdate();
		}
	}

	static void Main()
	{
		GameObject ball = new GameObject("Ball");
		PlayMakerFSM playMaker = ball.AddComponent<PlayMakerFSM>();
		playMaker.FsmName = "Ball";
		ball.AddComponent<MeshFilter>().sharedMesh = new Mesh { bounds = new Bounds(new Vector3(0f, 0f, 0f), new Vector3(3f, 3f, 3f)) };
		SphereCollider collider = ball.AddComponent<SphereCollider>();
		Fsm fsm = playMaker.Fsm;
		FsmOwnerDefault owner = new FsmOwnerDefault();

		// The mesh's extents set the collider's radius.
		GetMeshBoundsExtends extends = new GetMeshBoundsExtends { gameObject = owner, extends = new FsmVector3(), xExtends = new FsmFloat { Name = "radius" }, yExtends = 0f, zExtends = 0f };
		Run(extends, fsm);
		Run(new SetSphereColliderRadius { gameObject = owner, radius = extends.xExtends }, fsm);
		Console.WriteLine("extents " + extends.extends.Value + ", collider radius " + collider.radius);

		// A record saved to the backend and read back.
		Run(new SaveString { className = "Player", searchKey = "name", searchValue = "ball", key = new FsmString[] { "name", "best" }, value = new FsmString[] { "ball", "42" } }, fsm);
		StoreString store = new StoreString { className = "Player", searchKey = "name", searchValue = "ball", key = new FsmString[] { "best" }, value = new FsmString[] { new FsmString() }, isSuccess = new FsmEvent("loaded"), isFailure = new FsmEvent("notFound") };
		Run(store, fsm);
		Console.WriteLine("best " + store.value[0].Value);
		Console.WriteLine("events sent: " + string.Join(", ", fsm.SentEvents));
	}
}
