/*
 * Reads the maximum corner of the bounding box of a GameObject's MeshFilter mesh, storing it as a
 * vector and as three floats, once or every frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Mesh)]
	[Tooltip("Get Mesh Bounds Max")]
	public class GetMeshBoundsMax : FsmStateAction
	{
		[Tooltip("The GameObject to check.")]
		[RequiredField]
		[CheckForComponent(typeof(MeshFilter))]
		public FsmOwnerDefault gameObject;
		
		[UIHint(UIHint.Variable)]
		[Tooltip("The maximal point of the box. This is always equal to center+extents.")]	
		public FsmVector3 max;
		
		[UIHint(UIHint.Variable)]
		public FsmFloat xMax;
		
		[UIHint(UIHint.Variable)]
		public FsmFloat yMax;
		
		[UIHint(UIHint.Variable)]
		public FsmFloat zMax;

		[Tooltip("Repeat every frame. Useful if the mesh is animated.")]
		public bool everyFrame;

		//------------------------------------------------------------------
		
		public override void Reset()
		{
			gameObject = null;
			max = null;
			xMax = null;
			yMax = null;
			zMax = null;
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
			// A missing MeshFilter logs an error and returns before any output is touched.
			if (meshFilter == null)
			{
				LogError("Missing MeshFilter!");
				return;
			}
			
			// These are local-space bounds of the mesh asset, so the object's position and scale
			// are not included.
			Bounds bounds = meshFilter.sharedMesh.bounds;
			
			// The max corner is center plus extents: a center of (0, 1, 0) with extents of (1, 2,
			// 3) gives (1, 3, 3), split into xMax 1, yMax 3 and zMax 3.
			max.Value = bounds.max;
			xMax.Value = bounds.max.x;
			yMax.Value = bounds.max.y;
			zMax.Value = bounds.max.z;
		}
	}
}
