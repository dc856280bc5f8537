/*
 * Keeps a tentacle invisible and without collision while the goal is active. Activation turns off
 * drawing and the collider, and termination turns both back on. The collider must exist on the
 * context object.
 */
using via;
using via.motion;
using via.physics;
using app.Em8910.Action;
using app.Em8910;

namespace app.Em8910.Goal {
	public class Hide : Base {
		private RequestSetCollider Collider = null;

		protected override void doSetup() {
			base.doSetup();

			this.Collider = this.Context.GameObject.getComponent<RequestSetCollider>();
		}

		protected override void activateOwn() {
			base.activateOwn();

			this.Context.GameObject.DrawSelf = false;
			this.Collider.Enabled = false;
		}

		protected override bool processOwn() {
			// Turns the collider off again if something turned it back on. The goal never finishes
			// by itself.
			if(this.Collider.Enabled == true) {
				this.Collider.Enabled = false;
			}
			return false;
		}

		protected override void terminateOwn() {
			base.terminateOwn();

			this.Context.GameObject.DrawSelf = true;
			this.Collider.Enabled = true;
		}
	}
}
