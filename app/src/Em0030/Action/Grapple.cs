/*
 * Defines the Em0030 grapple action. It only starts a synchronized throw on the target, and it
 * blocks every transition until the action has ended.
 */
using System;
using via;
using via.motion;
using static app.Weapon;

namespace app.Em0030.Action {

	public class Grapple : Base {

		public enum Type {
            Throw = 0
        }

		public override int ID { get { return 3; } }


		public override void setup(GameObject owner, app.CommandActionController actionController) {

			base.setup(owner, actionController);
		}

		public override bool isPermitToNext(ActionCode next) {
            return isActionEnd;
        }

		public override bool request(ActionCode actionCode) {

			// Any type other than Throw is refused by returning false.
			switch(actionCode.Type) {
				case (int)Type.Throw:
					return requestGrapple(Target, "Throw", EnemyGrappleBase.GrappleStartType.Sync, InterpolationMode.Bezier23, GrappleBase.ConstModeType.EnemyToPlayer, true);
			}

			return false;
		}
	}
}
