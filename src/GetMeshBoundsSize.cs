/*
 * Reads the full size of the bounding box of a GameObject's MeshFilter mesh, storing it as a
 * vector and as three floats, once or every frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Get Mesh Bounds Size")]
	[ActionCategory(ActionCategory.Mesh)]
	public class GetMeshBoundsSize : FsmStateAction
	{
		[RequiredField]		
		[Tooltip("The GameObject to check.")]
		[CheckForComponent(typeof(MeshFilter))]		
		public FsmOwnerDefault gameObject;
		
		[UIHint(UIHint.Variable)]
		[Tooltip("The total size of the box. This is always twice as large as the extents.")]
		public FsmVector3 size;
		
		[UIHint(UIHint.Variable)]
		public FsmFloat xSize;
		
		[UIHint(UIHint.Variable)]
		public FsmFloat ySize;
		
		[UIHint(UIHint.Variable)]
		public FsmFloat zSize;

		[Tooltip("Repeat every frame. Useful if the mesh is animated.")]
		public bool everyFrame;

		//------------------------------------------------------------------
		
		public override void Reset()
		{
			gameObject = null;
			size = null;
			xSize = null;
			ySize = null;
			zSize = null;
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
			
			// These are local-space bounds of the mesh asset, so the object's scale does not
			// change the size reported.
			Bounds bounds = meshFilter.sharedMesh.bounds;
			
			// Size is twice the extents: extents of (1, 2, 3) give (2, 4, 6), split into xSize 2,
			// ySize 4 and zSize 6.
			size.Value = bounds.size;
			xSize.Value = bounds.size.x;
			ySize.Value = bounds.size.y;
			zSize.Value = bounds.size.z;
		}
	}
}
