/*
 * After the base class handles a batch of strikes not managed by the list, each struck object that
 * carries a FixedRigidBodyActivator has its rigid body activated; objects without one are skipped.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app.Em3000
{
	[MenuCategory("Behavior/Enemy/Em3000/")]
	public class Em3000ThrowStrikeController : EnemyStrikeController
	{
		protected override void doStrikeUnManagedByList(List<app.Collision.HitController.StrikeInfo> infos)
		{
			base.doStrikeUnManagedByList(infos);

			foreach (app.Collision.HitController.StrikeInfo info in infos)
			{
				activateRigidBodyIfNeeded(info.DamageGameObject);
			}
		}

		void activateRigidBodyIfNeeded(GameObject go)
		{
			FixedRigidBodyActivator component = go.getComponent<FixedRigidBodyActivator>();

			if (component != null)
			{
				component.activate();
			}
		}
	}
}
