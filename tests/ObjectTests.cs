/*
 * Checks the GameObject, material, mesh and collider actions, each run through Host.Run with an
 * Fsm whose owner the action reads. The static Owner default points an action at the Fsm's owner,
 * so passing new Fsm(cube) or new Fsm(ball) decides which object is read or changed. The material
 * tests set a colour or texture under one property, then check the action finds it by name, or
 * under the default property when the name is empty.
 */
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class ObjectTests
{
	/// <summary>
	/// Shared by every test here. Left at its defaults, it targets the Fsm owner, which the first
	/// active check and the mesh tests rely on.
	/// </summary>
	static FsmOwnerDefault Owner = new FsmOwnerDefault();

	[Fact]
	public void GetActiveSelfGameObjectOfTheOwnerAndOfAnInactiveObject()
	{
		GetActiveSelfGameObject action = new GetActiveSelfGameObject { gameObject = Owner, storeActiveSelf = new FsmBool() };
		Host.Run(action);
		Assert.True(action.storeActiveSelf.Value);
		GameObject hidden = new GameObject("hidden");
		hidden.SetActive(false);
		// SpecifyGameObject makes the action read the hidden object instead of the owner.
		action.gameObject = new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = new FsmGameObject { Value = hidden } };
		Host.Run(action);
		Assert.False(action.storeActiveSelf.Value);
	}

	[Theory]
	[InlineData("_Tint", "_Tint")]
	[InlineData("", "_Color")]
	public void GetMaterialColorByNameOrTheDefault(string name, string property)
	{
		Material material = new Material();
		material.SetColor(property, new Color(1f, 0.5f, 0f, 1f));
		// color starts black, so the expected colour can only come from the material.
		GetMaterialColor action = new GetMaterialColor { material = new FsmMaterial { Value = material }, namedColor = name, color = Color.black };
		Host.Run(action);
		Assert.Equal(new Color(1f, 0.5f, 0f, 1f), action.color.Value);
	}

	[Theory]
	[InlineData("_BumpMap", "_BumpMap")]
	[InlineData("", "_MainTex")]
	public void GetTextureFromMaterialByNameOrTheDefault(string name, string property)
	{
		Material material = new Material();
		Texture texture = new Texture();
		material.SetTexture(property, texture);
		GetTextureFromMaterial action = new GetTextureFromMaterial { material = new FsmMaterial { Value = material }, namedTexture = name, storedTexture = new FsmTexture() };
		Host.Run(action);
		Assert.Same(texture, action.storedTexture.Value);
	}

	[Fact]
	public void GetMeshBoundsReadsTheMeshsBox()
	{
		GameObject cube = new GameObject("cube");
		// A centre of (0,1,0) and size of (2,2,4) give extents (1,1,2), max (1,2,2) and min
		// (-1,0,-2), the values checked below.
		cube.AddComponent<MeshFilter>().sharedMesh = new Mesh { bounds = new Bounds(new Vector3(0f, 1f, 0f), new Vector3(2f, 2f, 4f)) };
		Fsm fsm = new Fsm(cube);
		GetMeshBoundsCenter center = new GetMeshBoundsCenter { gameObject = Owner, center = new FsmVector3(), xCenter = 0f, yCenter = 0f, zCenter = 0f };
		GetMeshBoundsExtends extends = new GetMeshBoundsExtends { gameObject = Owner, extends = new FsmVector3(), xExtends = 0f, yExtends = 0f, zExtends = 0f };
		GetMeshBoundsMax max = new GetMeshBoundsMax { gameObject = Owner, max = new FsmVector3(), xMax = 0f, yMax = 0f, zMax = 0f };
		GetMeshBoundsMin min = new GetMeshBoundsMin { gameObject = Owner, min = new FsmVector3(), xMin = 0f, yMin = 0f, zMin = 0f };
		GetMeshBoundsSize size = new GetMeshBoundsSize { gameObject = Owner, size = new FsmVector3(), xSize = 0f, ySize = 0f, zSize = 0f };
		// All five actions share one Fsm owned by the cube, so Owner resolves to it each time.
		foreach (FsmStateAction action in new FsmStateAction[] { center, extends, max, min, size })
		{
			Host.Run(action, fsm);
		}
		Assert.Equal(new Vector3(0f, 1f, 0f), center.center.Value);
		Assert.Equal(new Vector3(1f, 1f, 2f), extends.extends.Value);
		Assert.Equal(new Vector3(1f, 2f, 2f), max.max.Value);
		Assert.Equal(new Vector3(-1f, 0f, -2f), min.min.Value);
		Assert.Equal(new Vector3(2f, 2f, 4f), size.size.Value);
		Assert.Equal(new[] { 1f, 1f, 2f }, new[] { extends.xExtends.Value, extends.yExtends.Value, extends.zExtends.Value });
		Assert.Equal(-2f, min.zMin.Value);
	}

	[Fact]
	public void GetMeshBoundsWithoutAMeshFilterLogsAndLeavesTheOutputs()
	{
		// xSize starts at 5, so the check after the run shows the missing filter leaves the
		// outputs unwritten. Host.Run gives this action a fresh owner with no MeshFilter.
		GetMeshBoundsSize size = new GetMeshBoundsSize { gameObject = Owner, size = new FsmVector3(), xSize = 5f, ySize = 0f, zSize = 0f };
		Assert.Contains("Missing MeshFilter!", Host.Output(() => Host.Run(size)));
		Assert.Equal(5f, size.xSize.Value);
	}

	[Fact]
	public void SetSphereColliderRadiusSetsTheRadius()
	{
		GameObject ball = new GameObject("ball");
		SphereCollider collider = ball.AddComponent<SphereCollider>();
		// The Fsm is owned by ball, so Owner resolves to it and its SphereCollider receives radius
		// 3.
		Host.Run(new SetSphereColliderRadius { gameObject = Owner, radius = 3f }, new Fsm(ball));
		Assert.Equal(3f, collider.radius);
	}
}
