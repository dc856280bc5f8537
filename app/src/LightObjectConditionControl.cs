/*
 * Shows this object only while the manager's condition equals Kind.
 */
using via;
using via.render;


namespace app
{
	public class LightObjectConditionControl : Behavior
	{

		public LightConditionManager.KindEnum Kind = LightConditionManager.KindEnum.Night;

		public override void awake()
		{
			var manager = SingletonBehavior<LightConditionManager>.Instance;
			if( manager != null )
			{
				manager.ObjectRegister(this);
			}
		}

		public override void onDestroy()
		{
			var manager = SingletonBehavior<LightConditionManager>.Instance;
			if( manager != null )
			{
				manager.ObjectRemove(this);
			}
		}

		/// <summary>マネージャから、条件の切り替え通知を受け取るメソッド</summary>
		public void setupCondition(LightConditionManager.KindEnum kind)
		{
			// For example, with Kind Night, a Day notification hides the object and disables its
			// occludee.
			bool isSameKind = false;

			if( Kind == kind )
			{
				isSameKind = true;
			}


			// An occludee, if present, is enabled or disabled together with drawing.
			VolumeOccludee volumeOccludee = GameObject.getComponent<VolumeOccludee>();
			if(volumeOccludee != null)
			{
				volumeOccludee.Enabled = isSameKind;
			}

			GameObject.DrawSelf = isSameKind;
		}


	}
}
