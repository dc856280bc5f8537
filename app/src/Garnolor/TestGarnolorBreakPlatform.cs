/*
 * Debug action that starts breaking the platform referenced by ObjRefTargetBreakablePlatform,
 * passing BreakTime (1 second by default) to its BreakablePlatformControllerBase, and doing
 * nothing if the target or the component is missing.
 */
using via;
using via.attribute;
using via.render;
using app;
using app.Em3000;
using app.Em8000;
using app.Em8000.Wind;

namespace app.Garnolor
{
	public class TestGarnolorBreakPlatform : DoomsBehavior
	{	
		[DataMemberAttribute]
		private GameObjectRef ObjRefTargetBreakablePlatform;

		[DataMemberAttribute]
		private float BreakTime = 1.0f;
		[ActionAttribute]
		public void setBreak()
		{
			GameObject gameObject = ObjRefTargetBreakablePlatform.Target;
			if(gameObject == null)
				return;
			BreakablePlatformControllerBase Controller = gameObject.getComponent<BreakablePlatformControllerBase>();
			if(Controller == null)
				return;
			Controller.startBreak(BreakTime);
		}
	}
}
