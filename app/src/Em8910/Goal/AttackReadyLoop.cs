/*
 * Keeps the tentacle in its ready loop for a 5.0 timer span before it succeeds.
 */
using System;
using via;
using via.motion;
using via.physics;
using app.Em8910.Action;
using app.Em8910;

namespace app.Em8910.Goal {
	public class AttackReadyLoop : Base {
		private TinyTimer LoopTimer = new TinyTimer();

		protected override void activateOwn() {
			base.activateOwn();

			this.LoopTimer.set(5.0f, false, TinyTimer.Mode.Up);
		}

		protected override bool processOwn() {
			// The loop action is requested again on each process call while the tentacle is
			// undamaged. Damage restarts the 5.0 timer, so a hit at 4.0 needs another full 5.0
			// without damage.
			if(this.MyStatus.IsDamage == false) {
				//終了まで待機
				this.Context.commandAction.requestCommandAction(new ActionCode((Int32)ActionNo.AttackReadyLoop));

				if(this.LoopTimer.checkUpdate() == true) {
					sendSuccessEvent();
					return true;
				}
			} else {
				//ダメージを受けたから再度経過時間を更新
				this.LoopTimer.set(5.0f, false, TinyTimer.Mode.Up);
			}
			return false;
		}
	}
}
