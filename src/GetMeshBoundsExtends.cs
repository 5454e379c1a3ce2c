/*
 * Reads the half-size of the bounding box of a GameObject's MeshFilter mesh and stores it as a
 * vector and as three separate floats, once or every frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Mesh)]
	[Tooltip("Get Mesh Bounds Extends")]
	public class GetMeshBoundsExtends : FsmStateAction
	{
		[Tooltip("The GameObject to check.")]
		[RequiredField]
		[CheckForComponent(typeof(MeshFilter))]
		public FsmOwnerDefault gameObject;
			
		[UIHint(UIHint.Variable)]
		[Tooltip("The extents of the box. This is always half of the size.")]
		public FsmVector3 extends;
		
		[UIHint(UIHint.Variable)]
		public FsmFloat xExtends;
		
		[UIHint(UIHint.Variable)]	
		public FsmFloat yExtends;
		
		[UIHint(UIHint.Variable)]		
		public FsmFloat zExtends;
		
		[Tooltip("Repeat every frame. Useful if the mesh is animated.")]
		public bool everyFrame;

		//------------------------------------------------------------------
		
		public override void Reset()
		{
			gameObject = null;
			extends = null;
			xExtends = null;
			yExtends = null;
			zExtends = null;
			everyFrame = false;
		}
		
		public override void OnEnter()
		{
			DoGetMeshBounds();
			
			if (!everyFrame)
			{
				Finish();
			}
		}
		
		public override void OnUpdate()
		{
			DoGetMeshBounds();
		}
		
		
		void DoGetMeshBounds()
		{
			GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go == null)
			{
				return;
			}
			
			MeshFilter meshFilter = go.GetComponent<MeshFilter>();	
			// Without a MeshFilter the action logs an error and writes nothing; a missing target
			// object skips silently instead.
			if (meshFilter == null)
			{
				LogError("Missing MeshFilter!");
				return;
			}
			
			// Mesh bounds are in the mesh's local space, so the object's transform scale is not
			// applied.
			Bounds bounds = meshFilter.sharedMesh.bounds;
			
			// Extents are half the size along each axis: a box 2 by 4 by 6 gives (1, 2, 3), which
			// is split into xExtends 1, yExtends 2 and zExtends 3.
			extends.Value = bounds.extents;
			xExtends.Value = bounds.extents.x;
			yExtends.Value = bounds.extents.y;
			zExtends.Value = bounds.extents.z;
		}
	}
}
