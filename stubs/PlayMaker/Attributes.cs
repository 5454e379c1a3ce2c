// Stand-in for PlayMaker's inspector attributes and their enums: they only describe the actions'
// fields to PlayMaker's editor, and do nothing here. Not PlayMaker.
using System;

namespace HutongGames.PlayMaker
{
	/// <summary>
	/// Only the categories these actions use are here; PlayMaker's ActionCategory has many more.
	/// </summary>
	public enum ActionCategory
	{
		Application,
		GameObject,
		Material,
		Math,
		Mesh,
		Physics,
		RealTime,
		String,
		System,
	}

	public enum UIHint
	{
		NamedColor,
		Texture,
		Variable,
	}

	public class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(ActionCategory category)
		{
		}

		public ActionCategoryAttribute(string category)
		{
		}
	}

	public class UIHintAttribute : Attribute
	{
		public UIHintAttribute(UIHint hint)
		{
		}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text)
		{
		}
	}

	public class RequiredFieldAttribute : Attribute
	{
	}

	public class CompoundArrayAttribute : Attribute
	{
		public CompoundArrayAttribute(string name, string firstArrayName, string secondArrayName)
		{
		}
	}

	public class CheckForComponentAttribute : Attribute
	{
		public CheckForComponentAttribute(Type type)
		{
		}
	}

	public class ActionSectionAttribute : Attribute
	{
		public ActionSectionAttribute(string name)
		{
		}
	}

	public class TitleAttribute : Attribute
	{
		public TitleAttribute(string text)
		{
		}
	}
}
