/*
 * Passes three string variables (text, URL and image path) to SocialConnector.Share once on
 * entering the state, then finishes at once.
 */
namespace HutongGames.PlayMaker.Actions			
{
	[Tooltip("Use social connector share.")]
	[ActionCategory("SocialConnector")]
	public class SocialConnectorShare : FsmStateAction
	{		
		public FsmString text;
		public FsmString url;
		public FsmString imagePath;

		public override void Reset()
		{
			text = null;
			url  = null;
			imagePath = null;
		}
		
		public override void OnEnter()
		{
			SocialConnector.Share(text.Value, url.Value, imagePath.Value);
			
			Finish();
		}
	}
}
