/*
 * Looks up a texture property on a material by its shader name and stores the result in a texture
 * variable, once when the state is entered.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("Get a texture from a material")]
	[ActionCategory(ActionCategory.Material)]	
	public class GetTextureFromMaterial : FsmStateAction
	{
		[RequiredField]		
		public FsmMaterial material;
		[UIHint(UIHint.Texture)]		
		[Tooltip("The texture to get. See Unity Shader docs for names.")]
		public FsmString namedTexture;
		[RequiredField]		
		[UIHint(UIHint.Variable)]
		[Title("StoreTexture")]
		[Tooltip("Store the texture in a variable.")]
		public FsmTexture storedTexture;
		
		public override void Reset()
		{
			material = null;
			namedTexture = "_MainTex";
			storedTexture = null;
		}
		
		public override void OnEnter()
		{
            DoGetMaterialTexture();
			Finish();
		}

        private void DoGetMaterialTexture()
        {
            string name = namedTexture.Value;
		    // An empty name falls back to _MainTex, the same default that Reset assigns.
		    if (name == string.Empty)
		        name = "_MainTex";
			
            storedTexture.Value = material.Value.GetTexture(name);
        }
	}
}
