/*
 * Runs the second chapter-one battle. Activation equips the wood chip, resets the battle memory
 * flags and the walk timer, hooks a one-time first-damage sound, disables the quick slot and
 * requests a raycast, then loops Battle2MainFlow. Each process call only handles the walking
 * message, shown at a message interval while walking. Termination undoes the hook, the raycast and
 * the quick-slot flag, so activation and termination must stay paired.
 */
using app.Collision;
using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;

namespace app.Em2000.Goal {
	public class Chapter1Battle2 : Base {

		// カウントダウンタイマー
		private TinyTimer DrawMessageTimer = new TinyTimer();

		// ダメージ判定
		Em2000DamageController DamageController;

		// ダメージボイス
		bool IsCallFirstDamageSE;

		protected override void doSetup() {
			base.doSetup();

			this.DamageController = Context.GameObject.getComponent<Em2000DamageController>();
		}

		protected override void activateOwn() {
			base.activateOwn();

			// ---------------------------------------------
			// 上から順に行動.
			// ---------------------------------------------

			// 順番に行動.
			SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.StepLoop;

			// 第一フロー
			SubGoalUpdater.addBasicGoal( new Battle2MainFlow() );


			// ---------------------------------------------
			// メモリ初期化.
			// ---------------------------------------------

			// 装備武器.
			if(this.MyEquipManager.equipWeaponIdRight != WeaponID.WoodChip) {
				// Equips only when the right hand holds something else, so an existing wood chip
				// is not re-equipped.
				this.MyEquipManager.equipWeapon( WeaponID.WoodChip, CharacterDefine.Hand.Right );
			}

			// 最終移動許可を初期化.
			// ホストの移動終了で初期化される.
			Context.memory.chapter1Battle2.permitFinishMove = false;

			// 歩き行動終了判定.
			Context.memory.chapter1Battle2.finishedWalkFlow = false;

			Context.memory.chapter1Battle2.forbidForceThrow = false;
			Context.memory.chapter1Battle2.forbidKnifeRush = true;

			// 歩き行動可能時間.
			Context.memory.chapter1Battle2.walkTimer = Context.battleDirective.chapter1Battle2.FirstFlowWalkTime;

			// The flag is reset before subscribing, so the sound plays once per activation, on the
			// first damage.
			this.IsCallFirstDamageSE = false;
			this.DamageController.DoDamageHandler += this.callFirstDamageSE;

			// クイックスロットを無効にするフラグを立てる
			app.GameManager.setFsmGlobalBoolValue("EnableQuickSlot", false );

			// カウントダウンタイマーを初期化
			this.DrawMessageTimer.set( this.Context.battleDirective.chapter1Battle2.MessageInterval, false, TinyTimer.Mode.Up);

			// rayの取得を行う.
			MyAction.requestRayCast();
		}

		protected override bool processOwn() {
			// メッセージ.
			this.updateDrawMessage();

			return false;
		}

		protected override void terminateOwn(){
			this.DamageController.DoDamageHandler -= this.callFirstDamageSE;
			MyAction.removeRayCast();
			// クイックスロットを無効にするフラグを下ろす
			app.GameManager.setFsmGlobalBoolValue("EnableQuickSlot", true );
		}

		private void callFirstDamageSE( app.Collision.HitController.DamageInfo damageInfo ) {
			// Only the first damage after activation triggers the sound; later hits are ignored
			// until the next activation.
			if(!this.IsCallFirstDamageSE) {
				this.Context.wise.trigger( 2133951711 );
				this.IsCallFirstDamageSE = true;
			}
		}

		// ---------------------------------------------
		// メッセージの描画.
		private void updateDrawMessage() {
			// No message is shown while dead or when not walking.
			if(MyStatus.IsDead == true){
				return;
			}

			if (MyStatus.IsMoveWalk == false) {
				return;
			}

			// メッセージリクエスト.
			if (DrawMessageTimer.checkUpdate(false) == true) {
				// The timer restarts only when the message request is accepted; a refused request
				// leaves the timer as it is.
				if( Context.requestMessage( Message.Chapter1Battle2Walking ) ) {
					DrawMessageTimer.set( Context.battleDirective.chapter1Battle2.MessageInterval, false, TinyTimer.Mode.Up);
				}
			}
		}
	}
}
