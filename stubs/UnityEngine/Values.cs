// Stand-in for the Unity engine's value types and assets that the actions read: vectors, bounds,
// colours, meshes, materials and textures. Not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		/// <summary>
		/// Unity rounds each coordinate to a fixed number of decimals; this stub prints each
		/// float's full default text.
		/// </summary>
		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	// An axis-aligned box.
	public struct Bounds
	{
		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			extents = size * 0.5f;
		}

		/// <summary>
		/// Unlike Unity's Bounds, center and extents can't be set after construction here.
		/// </summary>
		public Vector3 center { get; }
		public Vector3 extents { get; }
		public Vector3 size { get { return extents * 2f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
	}

	public class Mesh
	{
		public Bounds bounds;
	}

	public class Texture
	{
	}

	// Shader properties by name.
	public class Material
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Color GetColor(string name)
		{
			Color color;
			colors.TryGetValue(name, out color);
			return color;
		}

		public void SetColor(string name, Color value)
		{
			colors[name] = value;
		}

		public Texture GetTexture(string name)
		{
			Texture texture;
			textures.TryGetValue(name, out texture);
			return texture;
		}

		public void SetTexture(string name, Texture value)
		{
			textures[name] = value;
		}
	}
}
