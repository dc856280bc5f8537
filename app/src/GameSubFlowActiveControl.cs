/*
 * Sub-flow whose awake replaces the inherited one. It registers with GameManager, parses its flow
 * name and hash and stops updating, but skips flow-manager registration and collider gathering. It
 * wakes when its parent's sendNo matches StartNo.
 */
namespace app {
	using via;
	using via.fsm;

	public class GameSubFlowActiveControl : GameFlowActiveControl {

		public int StartNo { get; set; }

		public override void awake() {
			SingletonBehavior<GameManager>.Instance.addManagedGameObject(GameObject);
			setup();
			FlowHash = via.str.makeHash(FlowTypeName);
			GameObject.UpdateSelf = false;
		}
	}
}
