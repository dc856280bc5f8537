/*
 * Starts the Fsm on Passing_A or Passing_B when the GateSet on this object reports entry through
 * side A or B. Both targets are resolved once in awake, and without a GateSet nothing is hooked.
 */
namespace app {
	using via;
	using via.physics;

	public class GatePassingAction : via.Behavior {
		public GameObjectRef Passing_A;
		public GameObjectRef Passing_B;

		private GateSet GateSetRef;
		private via.fsm.Fsm fsm_A;
		private via.fsm.Fsm fsm_B;

		public override void awake() {
			GateSetRef = GameObject.getComponent<GateSet>();
			if (GateSetRef == null) {
				return;
			}

			//ゲートを通るとイベント
			//通っている時にONEnter関数が呼ばれる
			//ONEnter関数が呼ばれるとイベントを起動させる
			GateSetRef.EnterA += Enter_A_Proc;
			GateSetRef.EnterB += Enter_B_Proc;

			// An empty or unresolved reference leaves that side's handler doing nothing.
			if (Passing_A.IsEmpty == false && Passing_A.Target != null) {
				fsm_A = Passing_A.Target.getComponent<via.fsm.Fsm>();
			}
			if (Passing_B.IsEmpty == false && Passing_B.Target != null) {
				fsm_B = Passing_B.Target.getComponent<via.fsm.Fsm>();
			}
		}

		public override void onDestroy() {
			if (GateSetRef == null) {
				return;
			}

			GateSetRef.EnterA = null;
			GateSetRef.EnterB = null;
		}

		private void Enter_A_Proc(GateEventArgs arg) {
			if (fsm_A != null) {
				fsm_A.setExecute(true);
			}
		}

		private void Enter_B_Proc(GateEventArgs arg) {
			if (fsm_B != null) {
				fsm_B.setExecute(true);
			}
		}
	}
}
