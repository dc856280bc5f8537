/*
 * Copies the color of the Light on TargetObj onto every Light component on this object. In play,
 * the list of own lights is built once at awake and the target light is resolved at start. In the
 * editor, both are refreshed each frame.
 */
using System.Collections.Generic;

using via;
using via.render;



namespace app
{
	public class LightAttrSync : DoomsBehavior
	{
		private List<Light> LightList = new List<Light>();
		public GameObjectRef TargetObj;
		private Light TargetLightRef = null;
		/// <summary>
		/// Holds the component count from the last list rebuild, so the editor can notice added or
		/// removed components.
		/// </summary>
		private int CompCnt = 0;	// 確認したコンポネートの数

		protected override void doAwake()
		{
			base.doAwake();

			foreach (Component comp in GameObject.Components)
			{
				if( comp is Light )
				{
					LightList.Add( comp as Light );
				}
			}
		}

		protected override void doStart()
		{
			base.doStart();

			if(!TargetObj.IsEmpty) 
			{ 
				TargetLightRef = TargetObj.Target.getComponent<Light>(); 
			}
		}

		/// <summary>毎フレーム</summary>
		public override void update()
		{
			// Skipped while the reference is unresolved; the target light found at start is not
			// looked up again in play.
			if(TargetObj.Target == null)
			{
				return;
			}

			if( LightList.Count > 0 && TargetLightRef != null )
			{
				foreach( Light light in LightList )
				{
					light.Color = TargetLightRef.Color;
				}
			}
		}

		/// <summary>エディット中の毎フレーム</summary>
		protected override void doEditUpdate()
		{
			base.doEditUpdate();

			// The list is rebuilt only when the component count differs from the last rebuild.
			if( CompCnt != GameObject.Components.Length)
			{
				LightList.Clear();
				foreach (Component comp in GameObject.Components)
				{
					if( comp is Light )
					{
						LightList.Add( comp as Light );
					}
				}

				CompCnt = GameObject.Components.Length;
			}

			if(TargetObj.Target != null && TargetLightRef == null) 
			{ 
				TargetLightRef = TargetObj.Target.getComponent<Light>(); 
			}

			// Re-resolving every edit frame picks up a Light that is added to or swapped on the
			// target.
			if(TargetObj.Target != null && TargetLightRef != TargetObj.Target.getComponent<Light>()) 
			{ 
				TargetLightRef = TargetObj.Target.getComponent<Light>(); 
			}

			if(TargetObj.Target == null) 
			{ 
				TargetLightRef = null; 
			}



			if( LightList.Count > 0 && TargetLightRef != null )
			{
				foreach( Light light in LightList )
				{
					light.Color = TargetLightRef.Color;
				}
			}
		}

	}
}
