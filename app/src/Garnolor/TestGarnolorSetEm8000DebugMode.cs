/*
 * Sets or clears the debug mode on the Em8000ActionStatus of the Em8000 enemy, which is found
 * through ObjectManager on each call. setDebugMode writes the chosen DebugMode, exitDebugMode
 * writes None, and both return without change if the enemy object is not found.
 */
using via;
using via.attribute;
using via.render;
using app;
using app.Em3000;
using app.Em8000;
using app.Em8000.Action;

namespace app.Garnolor
{
	public class TestGarnolorSetEm8000DebugMode : DoomsBehavior
	{	
		[DataMemberAttribute]
		private Em8000ActionStatus.DebugModeType DebugMode;

		[ActionAttribute]
		public void setDebugMode()
		{
			GameObject obj = SingletonBehavior<ObjectManager>.
				Instance.findObject(new ObjectID(EnemyID.Em8000));
			if(obj == null)
				return;
			Em8000ActionStatus status = obj.getComponent<Em3000ActionController>().Em8000ActionStatus;
			status.DebugMode = DebugMode;
		}
		
		[ActionAttribute]
		public void exitDebugMode()
		{
			GameObject obj = SingletonBehavior<ObjectManager>.
				Instance.findObject(new ObjectID(EnemyID.Em8000));
			if(obj == null)
				return;
			Em8000ActionStatus status = obj.getComponent<Em3000ActionController>().Em8000ActionStatus;
			status.DebugMode = Em8000ActionStatus.DebugModeType.None;
		}
	}
}
