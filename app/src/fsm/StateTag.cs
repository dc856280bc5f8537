/*
 * Reports state transitions under a hashed tag to the owner's FsmStateTracker. It sends Start from
 * start, Update once on the first update after each start, and End from end, while the action
 * itself ends immediately in start. checkTransiton does the setup only on the first start: it
 * needs a non-empty Tag, an Fsm owner component and a tracker, and later calls return true without
 * checking again.
 */
using via;
using via.fsm;
using via.attribute;
using app;

namespace app.fsm {
	/// <summary>
	/// stateのタグを設定する
	/// </summary>
	[DisplayName("appFsm.StateTag")]
	[FsmDisplayName("StateTag Tag={Tag}")]
	class StateTag : Action {
		private bool _IsStaruped = false;
		private uint _TagHash = 0;

		private FsmStateTracker _StateTracker = null;

		/// <summary>
		/// タグ名
		/// </summary>
		[DataMember]
		[Description("タグ名")]
		public string Tag = "";

		public override void start(ActionArg arg) {
			base.start(arg);

			arg.notifyActionEnd();

			if(checkTransiton(arg) == false) {
				return;
			}

			// Clearing this flag re-arms the one-time Update report for this entry into the state.
			_IsStaruped = false;
			if (_StateTracker) {
				_StateTracker.notifyChangeTransition(FsmStateTracker.Transition.Start, _TagHash);
			}
		}

		public override void update(ActionArg arg) {
			base.update(arg);

			if (_IsStaruped == false) {
				_IsStaruped = true;
				if (_StateTracker) {
					_StateTracker.notifyChangeTransition(FsmStateTracker.Transition.Update, _TagHash);
				}
			}
		}

		public override void end(ActionArg arg) {
			base.end(arg);

			if (_StateTracker) {
				_StateTracker.notifyChangeTransition(FsmStateTracker.Transition.End, _TagHash);
			}
		}

		private bool _IsFirstTransition = true;
		/// <summary>
		/// 1回目のstart transitionかどうか
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		private bool checkTransiton(ActionArg arg) {
			if (_IsFirstTransition) {
				_IsFirstTransition = false;

				if (string.IsNullOrEmpty(Tag)) {
					return false;
				}
				if (!(arg.OwnerComponent is Fsm)) {
					return false;
				}
				_StateTracker = arg.OwnerGameObject.getComponent<FsmStateTracker>();
				if (!_StateTracker) {
					return false;
				}

				_TagHash = str.makeHash(Tag);
			}
			return true;
		}
	}
}
