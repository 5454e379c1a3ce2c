/*
 * Reads the minimum corner of the bounding box of a GameObject's MeshFilter mesh, storing it as a
 * vector and as three floats, once or every frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Get Mesh Bounds Min")]
	[ActionCategory(ActionCategory.Mesh)]
	public class GetMeshBoundsMin : FsmStateAction
	{
		[RequiredField]		
		[Tooltip("The GameObject to check.")]
		[CheckForComponent(typeof(MeshFilter))]		
		public FsmOwnerDefault gameObject;
		
		[UIHint(UIHint.Variable)]
		[Tooltip("The minimal point of the box. This is always equal to center-extents.")]
		public FsmVector3 min;
		
		[UIHint(UIHint.Variable)]
		public FsmFloat xMin;
		
		[UIHint(UIHint.Variable)]
		public FsmFloat yMin;
		
		[UIHint(UIHint.Variable)]
		public FsmFloat zMin;

		[Tooltip("Repeat every frame. Useful if the mesh is animated.")]
		public bool everyFrame;

		//------------------------------------------------------------------
		
		public override void Reset()
		{
			gameObject = null;
			min = null;
			xMin = null;
			yMin = null;
			zMin = null;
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
			
			// The min corner is center minus extents: a center of (0, 1, 0) with extents of (1, 2,
			// 3) gives (-1, -1, -3), split into xMin -1, yMin -1 and zMin -3.
			min.Value = bounds.min;
			xMin.Value = bounds.min.x;
			yMin.Value = bounds.min.y;
			zMin.Value = bounds.min.z;
		}
	}
}
