// Stand-in for PlayMaker's FSM variables: a named value that may be None. Not PlayMaker.
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public abstract class NamedVariable
	{
		public string Name;

		// Set where the inspector leaves the field as None.
		public bool IsNone;
	}

	public class FsmString : NamedVariable
	{
		public string Value;

		public static implicit operator FsmString(string value)
		{
			return new FsmString { Value = value };
		}
	}

	public class FsmInt : NamedVariable
	{
		public int Value;

		public static implicit operator FsmInt(int value)
		{
			return new FsmInt { Value = value };
		}
	}

	public class FsmFloat : NamedVariable
	{
		public float Value;

		public static implicit operator FsmFloat(float value)
		{
			return new FsmFloat { Value = value };
		}
	}

	public class FsmBool : NamedVariable
	{
		public bool Value;

		public static implicit operator FsmBool(bool value)
		{
			return new FsmBool { Value = value };
		}
	}

	public class FsmColor : NamedVariable
	{
		public Color Value;

		public static implicit operator FsmColor(Color value)
		{
			return new FsmColor { Value = value };
		}
	}

	/// <summary>
	/// Unlike PlayMaker's FsmVector3, this stub has no implicit conversion from Vector3, so a value
	/// goes in through Value.
	/// </summary>
	public class FsmVector3 : NamedVariable
	{
		public Vector3 Value;
	}

	public class FsmMaterial : NamedVariable
	{
		public Material Value;
	}

	public class FsmTexture : NamedVariable
	{
		public Texture Value;
	}

	public class FsmGameObject : NamedVariable
	{
		public GameObject Value;
	}
}
