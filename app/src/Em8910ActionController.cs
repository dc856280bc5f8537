/*
 * Drives one tentacle's command actions. doAwake registers the Em8910 actions, and the class
 * handles requests to hide, recover and kick the timeline. The damage and death hooks branch on
 * the tentacle type in the status and do nothing while Recover is running. Resist reactions are
 * always forgotten.
 */
using System;
using via;
using via.motion;
using via.physics;
using app.Collision;

namespace app {
	/// <summary>
	/// Em8910の行動制御
	/// </summary>
	[via.attribute.MenuCategory("Behavior/Enemy/Em8910/")]
	public class Em8910ActionController : EnemyActionController {
		/// <summary>
		/// EnemyStatusのキャスト結果
		/// </summary>
		private IEm8910Status MyStatus = null;

		/// <summary>
		/// Looked up among this object's children in doAwake. It may be null, which
		/// requestTimelineKicker checks.
		/// </summary>
		private TimeLineKicker TimelineKicker = null;

		private RequestSetCollider Collider = null;

		// 攻撃行動か？
		public Boolean isAttack {
			// True only for an active current action that is an Em8910 Action.Base with Category
			// 2. No controller, no current action or a different action type each give false.
			get {
				if (this.myCommandActionController == null) {
					return false;
				}

				if (this.myCommandActionController.currentAction == null) {
					return false;
				}

				app.Em8910.Action.Base action = (this.myCommandActionController.currentAction as app.Em8910.Action.Base);
				if (action == null) {
					return false;
				}

				if (action.isActive && (action.Category == 2)) {
					return true;
				}

				return false;
			}
		}

		// 復活行動中か？
		public Boolean isRecovery {
			// Checks by action number, so it is true whenever the current command action is
			// Recover. Damage and death requests are ignored while it holds.
			get {
				if (this.myCommandActionController == null) {
					return false;
				}

				if (this.myCommandActionController.currentAction == null) {
					return false;
				}

				if (this.myCommandActionController.isCurrentAction((Int32)app.Em8910.Action.ActionNo.Recover) == true) {
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// 生成イベント
		/// </summary>
		protected override void doAwake() {
			// Gets the status and collider, then registers each Em8910 action type with the
			// command container. This includes Dead, Recover and AttackReadyDamage, which the
			// request methods below ask for. Last, it looks up the timeline kicker.
			base.doAwake();

			// ステータスのキャストを取得
			this.MyStatus = Util.getCharacterStatus<IEm8910Status>(this.GameObject);

			this.Collider = this.GameObject.getComponent<RequestSetCollider>();

			//アクションの登録↓////////////////////////////////////////////
			this.MyCommandActionContainer.add< app.Em8910.Action.Dead >();
			this.MyCommandActionContainer.add< app.Em8910.Action.Recover >();
			this.MyCommandActionContainer.add< app.Em8910.Action.Idle >();
			this.MyCommandActionContainer.add< app.Em8910.Action.Idle_L >();
			this.MyCommandActionContainer.add< app.Em8910.Action.Idle_R >();
			this.MyCommandActionContainer.add< app.Em8910.Action.MoveForward >();
			this.MyCommandActionContainer.add< app.Em8910.Action.MoveForward_L >();
			this.MyCommandActionContainer.add< app.Em8910.Action.MoveForward_R >();
			this.MyCommandActionContainer.add< app.Em8910.Action.AttackBattleEnd >();
			this.MyCommandActionContainer.add< app.Em8910.Action.AttackReadyStart >();
			this.MyCommandActionContainer.add< app.Em8910.Action.AttackReadyLoop >();
			this.MyCommandActionContainer.add< app.Em8910.Action.AttackReadyEnd >();
			this.MyCommandActionContainer.add< app.Em8910.Action.AttackReadyDamage >();
			this.MyCommandActionContainer.add< app.Em8910.Action.AttackCleave >();
			this.MyCommandActionContainer.add< app.Em8910.Action.AttackPierce >();
			this.MyCommandActionContainer.add< app.Em8910.Action.AttackPoundingStart >();
			this.MyCommandActionContainer.add< app.Em8910.Action.AttackPoundingLoop >();
			this.MyCommandActionContainer.add< app.Em8910.Action.AttackPoundingEnd >();
			//アクションの登録↑////////////////////////////////////////////

			this.TimelineKicker = Util.getComponentInChildren<TimeLineKicker>(this.GameObject);
		}
		protected override void doUpdate() {
			base.doUpdate();
		}

		/// <summary>
		/// 隠れる要求を受け付ける
		/// </summary>
		/// <param name="isHide"></param>
		public void requestHide(Boolean isHide) {
			// Hiding also sets isFinishedHide, which AttackFlow waits on. Showing again restores
			// the collider and drawing but leaves that flag for recoveryTentacle to clear.
			if(isHide == true) {
				this.MyStatus.isFinishedHide = true;
				this.Collider.Enabled = false;
				this.GameObject.DrawSelf = false;
			} else {
				this.Collider.Enabled = true;
				this.GameObject.DrawSelf = true;
			}
		}

		/// <summary>
		/// 触手復活
		/// </summary>
		public void recoveryTentacle() {
			// Restarts the command controller, resets the Large resist type, clears isFinishedHide
			// and forgets any pending damage and death.
			this.myCommandActionController.restart();
			this.enemyResistController.reset(EnemyResistParameter.EnemyResistType.Large, false);
			this.MyStatus.isFinishedHide = false;
			this.forgetDamage();
			this.forgetDie();
		}

		/// <summary>
		/// タイムラインキッカーに特攻を要求する
		/// </summary>
		public void requestTimelineKicker() {
			if (this.TimelineKicker != null) {
				this.TimelineKicker.requestKick();
			}
		}

		/// <summary>
		/// 抵抗
		/// </summary>
		/// <param name="resultSet"></param>
		protected override void requestResistAction(ResistResultSet resultSet) {
			//触手は怯まないので常に忘れます。
			this.forgetDamage();
		}

		/// <summary>
		/// ダメージ
		/// </summary>
		/// <param name="resultSet"></param>
		protected override void requestDamageAction(ResistResultSet resultSet) {
			// Hits during Recover are dropped entirely. Otherwise an attack tentacle switches to
			// AttackReadyDamage and has its Large resist reset, while every other tentacle forgets
			// the damage.
			if(this.isRecovery == true) {
				return;
			}

			if(this.MyStatus.tentacleType == Em8910Think.TentacleType.AttackTentacle) {
				//攻撃触手なら派生行動を行う
				this.myCommandActionController.requestCommandAction(new ActionCode((Int32)app.Em8910.Action.ActionNo.AttackReadyDamage));

				//リアクションを入れる
				this.enemyResistController.reset(EnemyResistParameter.EnemyResistType.Large, false);
			} else {
				//触手は怯まないので常に忘れます。
				this.forgetDamage();
			}
		}
		protected override void requestDeadAction() {
			// Death during Recover is ignored as well. Tentacle types other than move and attack
			// do nothing here.
			if(this.isRecovery == true) {
				return;
			}

			// On death a move tentacle plays its Dead action (Recover brings it back) and an attack
			// tentacle ends its attack ready.
			if(this.MyStatus.tentacleType == Em8910Think.TentacleType.MoveTentacle) {
				this.myCommandActionController.requestCommandAction(new ActionCode((Int32)app.Em8910.Action.ActionNo.Dead));
				return;
			}
			if (this.MyStatus.tentacleType == Em8910Think.TentacleType.AttackTentacle) {
				this.myCommandActionController.requestCommandAction(new ActionCode((Int32)app.Em8910.Action.ActionNo.AttackReadyEnd));
				return;
			}
		}
	}
}
