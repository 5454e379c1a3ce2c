/*
 * Writes a float variable into the radius of the SphereCollider on the owner or a chosen
 * GameObject. It does this once on entering the state or, with everyFrame set, again on each
 * update. OnEnter and OnUpdate both go through one helper, which returns quietly when no target is
 * found and logs an error when the collider is absent.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Set Radius of Sphere Collider")]
	[ActionCategory(ActionCategory.Physics)]
	public class SetSphereColliderRadius : FsmStateAction {

		[RequiredField]
		[Tooltip("The GameObject to check.")]
		[CheckForComponent(typeof(SphereCollider))]
		public FsmOwnerDefault gameObject;
		
		[UIHint(UIHint.Variable)]
		[Tooltip("The total size of the box. This is always twice as large as the extents.")]
		public FsmFloat radius;	
		
		[Tooltip("Repeat every frame. Useful if the mesh is animated.")]
		public bool everyFrame;	
		
		public override void Reset()
		{
			gameObject = null;
			radius= null;
			everyFrame = false;
		}
		
		public override void OnEnter()
		{
			DoSetSphereColliderRadius();
			
			if (!everyFrame)
			{
				Finish();
			}
		}
		
		public override void OnUpdate()
		{
			DoSetSphereColliderRadius();
		}

		void DoSetSphereColliderRadius()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go == null)
			{
				return;
			}

			var col = go.GetComponent<SphereCollider>();
			if (col == null)
			{
				LogError("Missing sphereCollider!");
				return;
			}
			
			col.radius = radius.Value;
		}
		
	}
}
