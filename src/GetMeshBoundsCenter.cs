/*
 * Reads the center of the bounding box of the mesh on a GameObject's MeshFilter and stores it both
 * as a vector and as three separate floats, once or every frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Get Mesh Bounds Center")]
	[ActionCategory(ActionCategory.Mesh)]
	public class GetMeshBoundsCenter : FsmStateAction
	{
		[RequiredField]
		[Tooltip("The GameObject to check.")]
		[CheckForComponent(typeof(MeshFilter))]
		public FsmOwnerDefault gameObject;
		
		[UIHint(UIHint.Variable)]
		[Tooltip("The center of the bounding box.")]
		public FsmVector3 center;
		
		[UIHint(UIHint.Variable)]
		public FsmFloat xCenter;
		
		[UIHint(UIHint.Variable)]		
		public FsmFloat yCenter;
		
		[UIHint(UIHint.Variable)]		
		public FsmFloat zCenter;
		
		[Tooltip("Repeat every frame. Useful if the mesh is animated.")]
		public bool everyFrame;

		//------------------------------------------------------------------
		
		public override void Reset()
		{
			gameObject = null;
			center = null;
			xCenter = null;
			yCenter = null;
			zCenter = null;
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
			// A missing MeshFilter logs an error and leaves every output unchanged, whereas a
			// missing target object returns silently.
			if (meshFilter == null)
			{
				LogError("Missing MeshFilter!");
				return;
			}
			
			// The bounds come from the mesh data in local space, so the object's position,
			// rotation and scale do not affect them.
			Bounds bounds = meshFilter.sharedMesh.bounds;
			
			// For example, bounds centered at (0, 1, 0) store that vector, with xCenter 0, yCenter
			// 1 and zCenter 0.
			center.Value = bounds.center;
			xCenter.Value = bounds.center.x;
			yCenter.Value = bounds.center.y;
			zCenter.Value = bounds.center.z;
		}
	}
}
