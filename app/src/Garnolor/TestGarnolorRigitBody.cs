/*
 * Debug action that activates the object of the EnemyLostPartsController found under
 * objRefEm8000's target, calls adjustParent, then applies an impulse along direction (+Y by
 * default). The controller is looked up once, in doStart; if it is missing, actionBreak does
 * nothing.
 */
using via;
using via.attribute;
using via.render;
using app;

namespace app.Garnolor
{
	public class TestGarnolorRigitBody : DoomsBehavior
	{
		[DataMemberAttribute]
		private vec3 direction = vec3.AxisY;
		
		[DataMemberAttribute]
		private GameObjectRef objRefEm8000;
		private EnemyLostPartsController EnemyLostPartsController;
		
		protected override void doStart ()
		{
			base.doStart ();
			
			EnemyLostPartsController = objRefEm8000.IsEmpty? null : Util.getComponentInChildren<EnemyLostPartsController>(objRefEm8000.Target);
		}
		
		[ActionAttribute]
		private void actionBreak ()
		{
			if (EnemyLostPartsController == null)
				return;
			Util.setActive(EnemyLostPartsController.GameObject, true);
			EnemyLostPartsController.adjustParent();
			EnemyLostPartsController.requestImpulse(direction);
		}
	}
}
