/*
 * Runs a scripted player behaviour chosen by an outside caller through RequestAction. Setting the
 * property only raises a flag. Each late update, if a CommandRequester was found in doAwake, a
 * pending change calls the old Exit, resets the shared Handlers object and lets the new action's
 * register function fill in Enter, Run and Exit, then calls Enter. Run is then called every frame.
 * The downstairs action hands input to the CommandRequester, slows movement, turns off base-layer
 * player control, swaps the camera limit parameter and steers the camera toward an enemy object.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
	using app.Command;
	using app.vr;

	[MenuCategory("Behavior/Player/")]
	[UpdateOrder(-30)]
	public class PlayerExternalRequestController : PlayerBase {

		/// <summary>
		/// == static ==
		/// </summary>

		public enum Action
		{
			Empty,
			Chapter1_Battle1_DownStairs,
		}

		/// <summary>
		/// == static ==
		/// </summary>
		private class Handlers
		{
			/// <summary>
			/// Resetting in the constructor means Enter, Run and Exit are never null, which
			/// updateAction relies on because it invokes them without checks.
			/// </summary>
			public Handlers() {
				reset();
			}
			public System.Action Enter;
			public System.Action Run;
			public System.Action Exit;
			/// <summary>
			/// Each delegate is replaced with a no-op, so an action that assigns only some handlers
			/// does not keep the previous action's closures for the rest.
			/// </summary>
			public void reset() {
				Enter = () => { };
				Run = () => { };
				Exit = () => { };
			}
		}

		private enum State
		{
			Enter,
			Run,
			Exit,
		}

		/// <summary>
		/// == run-time ==
		/// </summary>

		// 要求（今のところ一つのみ）
		public Action RequestAction {
			get {
				return _RequestAction;
			}
			// The flag is set even when the same value is assigned again, so re-requesting the
			// current action still runs Exit and then Enter on the next late update.
			set {
				_RequestAction = value;
				_RequestActionChanged = true;
			}
		}
		Action _RequestAction = Action.Empty ;
		bool _RequestActionChanged = false;

		Action _CurrentAction = Action.Empty;

		CommandRequester _CommandRequester = null;

		// run時に変更される可能性がある処理
		Handlers _CurrentHandlers = null;

		// Actionベースの処理用リスト
		Dictionary<Action, System.Action<Handlers>> _ActionHandlers = new Dictionary<Action, System.Action<Handlers>>();

		protected override void doAwake()
		{
			base.doAwake();

			_CommandRequester = GameObject.getComponent<CommandRequester>();
		}

		protected override void doStart()
		{
			base.doStart();

			_CurrentHandlers = new Handlers();

			addAction(Action.Empty, Action_Empty);
			addAction(Action.Chapter1_Battle1_DownStairs, Action_Chapter1Battle1DownStairs);

			// The requester starts out finished, before any Enter calls setup on it.
			endExternalRequest();
		}

		protected override void doLateUpdate()
		{
			base.doLateUpdate();

			updateAction();
		}

		protected override void doOnDestroy()
		{
			base.doOnDestroy();
		}


		void beginExternalRequest()
		{
			if( _CommandRequester ) {
				// commandUpdaterに自身を渡して更新してもらう
				_CommandRequester.setup(commandUpdater);
			}
		}


		void endExternalRequest()
		{
			if( _CommandRequester ) {
				_CommandRequester.finish();
			}
		}

		void updateAction()
		{
			// The requester is only looked up in doAwake, so without one a requested change stays
			// flagged and nothing ever runs.
			if( !_CommandRequester ) {
				return;
			}

			// 外部要求の変化チェック
			if( _RequestActionChanged ) {
				_RequestActionChanged = false;

				// 現在の外部要求処理の終了処理
				_CurrentHandlers.Exit();

				// Exit has already run with the outgoing action's closures before the current
				// action and handlers are replaced.
				_CurrentAction = _RequestAction;

				_CurrentHandlers.reset();

				// An action with no registered function keeps the no-op handlers from reset.
				if( _ActionHandlers.ContainsKey(_CurrentAction) ) {
					_ActionHandlers[_CurrentAction](_CurrentHandlers);
				}

				// 変更された外部要求処理の開始処理
				_CurrentHandlers.Enter();
			}

			// 外部要求の実行
			_CurrentHandlers.Run();
		}

		void addAction(Action action, System.Action<Handlers> register)
		{
			// Dictionary.Add throws if the same action is registered twice.
			_ActionHandlers.Add(action, register);
		}

		void Action_Empty(Handlers handlers)
		{
		}

		void Action_Chapter1Battle1DownStairs(Handlers handlers)
		{
			// These locals are shared by the three closures below. Each selection of this action
			// creates a new set, so lookups are kept only for that activation.
			PlayerMovement plMovement = null;
			PlayerCamera plCamera = null;
			IPlayerOrder plOrder = null;
			Camera camera = null;
			Transform target = null;
			PlayerCamera.InjuryParam injuryParam = null;
			handlers.Enter = () => {
				beginExternalRequest();

				if( !plMovement ) {
					plMovement = GameObject.getComponent<PlayerMovement>();
				}
				if( !plCamera ) {
					plCamera = GameObject.getComponent<PlayerCamera>();
					if( plCamera ) {
						camera = plCamera.camera;
					}
				}
				if( plOrder == null ) {
					plOrder = Util.getCharacterOrder<PlayerOrder>(GameObject);

					if( plOrder != null ) {
						// The move speed rate is set only on the activation that first finds the
						// order.
						plOrder.setMoveSpeedRate(0.5f);
					}
				}
				if( !target ) {
					// If the object is not found, target stays null and Run skips the camera
					// steering.
					GameObject obj = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(EnemyID.Em2000), null);
					if( obj != null ) {
						target = obj.Transform;
					}
				}
				if( injuryParam == null && plCamera ) {
					PlayerCamera.InjuryParam origInjuryParam = plCamera.findInjuryParam(CharacterDefine.MoveType.Walk, CharacterDefine.Condition.Normal);
					if( origInjuryParam != null ) {
						// A clone is edited so that the new name and lower limit do not change the
						// walk/normal parameter stored in the camera.
						injuryParam = origInjuryParam.Clone();
					}
				}

				if( injuryParam != null ) {
					injuryParam.Name = "Chapter1Battle1DownStairs";

					// カメラをほとんど下にむけて固定
					injuryParam.LowerLimit = -55f;
				}

				if( plMovement ) {
					plMovement.setForceStandup();
					plMovement.cancelRun();
				}
				if( plCamera ) {
					plCamera.setExternalInjuryParam(injuryParam);
				}
				if( plOrder != null ) {
					plOrder.switchPlayerOperatable(false, PlayerDefine.OperationLayer.Base);
				}
			};

			handlers.Run = () => {
				// Pad入力をLStickで
				_CommandRequester.addRequestWithStickLocal(CommonID.Walk, 0.25f, 5f);

				// VRではカメラ操作を要求しない
				if( VrManager.IsStereoModeWithInstanceCheck ) {
					return;
				}

				// 強制的にカメラを下に向けてくれる
				_CommandRequester.addRequestWithStickTargetDir(CommonID.CameraDirection, -1, -vec3.AxisZ);

				// 補助としてカメラを対象に向ける
				Func<float, float> addHorizontalAngle = (x) => {
					// 基準の方向ベクトル
					vec3 axisAngle = target.Position - camera.GameObject.Transform.Position;
					float axisAngleNormalized = MathEx.repeat(MathEx.xzAngleDeg(axisAngle), 360f);

					// 現在の角度
					float curAngle = MathEx.repeat(MathEx.xzAngleDeg((-camera.GameObject.Transform.AxisZ)), 360f);

					// 水平方向は左右どっちから回転しても大丈夫
					float speed = 0.25f;
					float diff = (axisAngleNormalized - curAngle) * speed;
					if( math.abs(axisAngleNormalized - curAngle) >= 180f ) {
						// -~0~+
						diff = (MathEx.repeat(axisAngleNormalized + 180f, 360f) - MathEx.repeat(curAngle - 180f, 360f)) * speed;
					}

					return diff;
				};

				// 補助としてカメラを対象に向ける
				Func<float, float> addVerticalAngle = (x) => {
					// 基準の方向ベクトル
					vec3 axisAngle = target.Position - camera.GameObject.Transform.Position;
					float axisAngleNormalized = MathEx.repeat(MathEx.yzAngleDeg(axisAngle), 360f);

					// 現在の角度
					float curAngle = MathEx.repeat(MathEx.yzAngleDeg((-camera.GameObject.Transform.AxisZ)), 360f);

					// 垂直方向はPlayerCameraの制限角度の問題があるので若干はみ出しても大丈夫なようにする
					float speed = 0.10f;
					float diff = (axisAngleNormalized - curAngle) * speed;
					if( math.abs(axisAngleNormalized - curAngle) >= 180f ) {
						// -~0~+
						diff = (MathEx.repeat(axisAngleNormalized + 180f, 360f) - MathEx.repeat(curAngle - 180f, 360f)) * speed;
					}

					return diff;
				};

				// カメラ回転の指示
				// 手動でカメラを向ける（カメラ処理に直接指示出し）
				if( camera && target ) {
					vec3 v = camera.GameObject.Transform.EulerAngle;
					float hrot = addHorizontalAngle(math.rad2deg(v.y));
					plCamera.addHorizontalRotation(hrot);
					float vrot = addVerticalAngle(math.rad2deg(v.y));
					plCamera.addVerticalRotation(vrot);
				}
			};

			handlers.Exit = () => {
				// Undoes Enter's camera parameter and control lock, and finishes the requester
				// before the next action's Enter can set it up again.
				endExternalRequest();

				if( plCamera ) {
					plCamera.setExternalInjuryParam(null);
				}
				if( plOrder != null ) {
					plOrder.switchPlayerOperatable(true, PlayerDefine.OperationLayer.Base);
				}
			};
		}
	}

}
