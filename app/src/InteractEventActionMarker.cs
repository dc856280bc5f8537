/*
 * Starts an interact event on another object when asked. awake resolves the InteractEventAction on
 * the referenced object, and onDestroy drops it. startInteractEventAction returns Interacted if
 * that component is already running, Failure if the object is not updating, if crouching is
 * required but the player is not crouching, or if nothing could start, and Success if a Handle
 * came back.
 */
using via;

namespace app {
	/// <summary>
	/// 指定インタラクトイベントを起動するマーカー。
	/// 侵入判定を取って開始し、動き終わったら破棄する。
	/// </summary>
	public class InteractEventActionMarker : Behavior {

		/// <summary>インタラクトイベントアクションコンポーネントを持つゲームオブジェクト</summary>
		[via.attribute.DataMember]
		[via.attribute.DisplayName("インタラクトイベントアクションを持つゲームオブジェクト")]
		private GameObjectRef InteractEventActionGameObject;

		/// <summary>実行するイベント名</summary>
		[via.attribute.DataMember]
		[via.attribute.DisplayName("インタラクトイベントアクション名")]
		private string    InteractEventActionName = string.Empty;

		/// <summary>
		/// When set, the player must be crouching for the event to start.
		/// </summary>
		[via.attribute.DataMember]
		[via.attribute.DisplayName("しゃがみ中にのみ起動するか")]
		private bool      StartInCrouchOnly = false;

		/// <summary>スタートしたインタラクト</summary>
		InteractEventAction InteractEventAction = null;

		public enum Result {
			Success,
			Failure,
			Interacted,
		}

		public override void awake() {
			base.awake();

			this.gatherComponents();
		}

		public override void onDestroy() {
			base.onDestroy();

			this.releaseComponents();
		}

		// 実行判定戻り値は、ちゃんと実行できたか、できなかったか、もうできた（実行済み）かの判定が取れるように、
		// 単純な戻り値ではないenumにしておくこと
		public Result startInteractEventAction(IPlayerStatus playerStatus) {
			// If awake found no component here, the call always returns Failure.
			if (this.InteractEventAction != null) {
				if (this.InteractEventAction.isInteract) {
					// もう実行中
					return Result.Interacted;
				}
				if (!this.GameObject.Update) {
					// 止まってる
					return Result.Failure;
				}
				if (this.StartInCrouchOnly && !playerStatus.isCrouch) {
					// しゃがんでいないのに、しゃがんでいないと実行できない
					return Result.Failure;
				}

				InteractEventAction.Handle handle = null;

				/// タスクがあれば実行
				if (string.IsNullOrEmpty(this.InteractEventActionName)) {
					handle = this.InteractEventAction.startInteract();
				} else  {
					handle = this.InteractEventAction.startInteract(this.InteractEventActionName);
				}

				// A null handle means no matching setting was found or activation failed; both
				// give Failure.
				if (handle != null) {
					return Result.Success;
				}
			}

			/// タスクがなければなにもしない
			return Result.Failure;
		}

		private void gatherComponents() {
			// The component is looked up once at awake, so retargeting the reference afterwards
			// has no effect.
			if (!this.InteractEventActionGameObject.IsEmpty) {
				var actorObject = this.InteractEventActionGameObject.Target;
				if (actorObject != null) {
					this.InteractEventAction = actorObject.getComponent<InteractEventAction>();
				}
			}
		}

		private void releaseComponents() {
			this.InteractEventAction = null;
		}

	}

}
