/*
 * Reads a color property from a material by its shader property name and writes it into a color
 * variable, once when the state is entered.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Get a color of material at index on a gameObject and store it in a variable")]
	[ActionCategory(ActionCategory.Material)]	
	public class GetMaterialColor : FsmStateAction
	{
		[RequiredField]
		public FsmMaterial material;
		[UIHint(UIHint.NamedColor)]		
		[Tooltip("A named color parameter in the shader.")]
		public FsmString namedColor;
		[RequiredField]		
		[Tooltip("Store the color in a variable.")]
		public FsmColor color;
		
		public override void Reset()
		{
			material = null;
			namedColor = "_Color";
			color = Color.black;
		}
		
		//Get the color
		public override void OnEnter()
		{
            DoGetMaterial();
			Finish();
		}

        private void DoGetMaterial()
        {
            // When the output variable is set to None, the lookup is skipped and nothing is read
            // from the material.
            if (color.IsNone)
		        return;

            string name = namedColor.Value;
		    // An empty name falls back to _Color, the same default that Reset assigns.
		    if (name == string.Empty)
		        name = "_Color";
			
            color.Value = material.Value.GetColor(name);
        }
	}
}
