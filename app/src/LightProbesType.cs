/*
 * Shows this object only while the manager's probes type equals Type.
 */
using System;

using via;
using via.render;


namespace app
{
	public class LightProbesType : Behavior
	{

		public LightConditionManager.ProbesTypeEnum Type;

		public override void awake()
		{
			var manager = SingletonBehavior<LightConditionManager>.Instance;
			if( manager != null )
			{
				manager.ProbesRegister(this);
				// The current type is applied at registration, so the object starts in the right
				// state.
				changeType( manager.ProbesType );
			}
		}

		public override void onDestroy()
		{
			var manager = SingletonBehavior<LightConditionManager>.Instance;
			if( manager != null )
			{
				manager.ProbesRemove(this);
			}
		}

		/// <summary>マネージャから、条件の切り替え通知を受け取るメソッド</summary>
		public void changeType(LightConditionManager.ProbesTypeEnum type)
		{
			// For example, any type other than Type hides the object and disables its occludee.
			bool isMatchType = true;

			if( type != Type )
			{
				isMatchType = false;
			}


			VolumeOccludee volumeOccludee = GameObject.getComponent<VolumeOccludee>();
			if(volumeOccludee != null)
			{
				volumeOccludee.Enabled = isMatchType;
			}

			GameObject.DrawSelf = isMatchType;
		}


	}
}
