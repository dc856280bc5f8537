/*
 * Defines the Em2000 goals for the first chapter-one battle, plus debug goals. Chapter1Battle1
 * queues crawl, knife throw, idle, mount, finish flow and death as basic subgoals under a Step
 * arbitrator that reselects when a child finishes. Most leaf goals only name an action number and
 * take their behavior from MoveToBase, GrappleBase or MoveGrappleFlowBase; the finish flow pairs a
 * chase with a grapple. DebugGoalTest keeps an Idle base goal and registers interrupt goals fired
 * by controller button combinations. DebugIdle offers an action only while the left stick is
 * centered and auto action is off.
 */
using System;
using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;
using via.hid;

namespace app.Em2000.Goal {
	// ---------------------------------------------
	// デバッグ用.
	// ---------------------------------------------
	public class DebugGoalTest : Base {

		// 初フレームのみ実行の処理.
		protected override void activateOwn() {
			base.activateOwn();

			// 無条件で待機.
			{
				// ゴール自体の選択.
				SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore; // SubGoalUpdaterの設定
				// Idle's precondition always returns true, so it stays selectable as the base goal
				// whenever no interrupt fires.
				SubGoalUpdater.addBasicGoal( new Idle() );
			}

			var target = new app.AI.AITarget{ TargetObj = Target };

			// 騎乗攻撃.
			SubGoalUpdater.interruptGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore; // SubGoalUpdaterの設定
			var battle1Mount = new Battle1Mount();
			// 条件 : デバッグボタン.
			battle1Mount.evaluation.addEvaluator( new DebugButton( via.hid.GamePadButton.LUp, via.hid.GamePadButton.RLeft ) );
			SubGoalUpdater.addInterruptGoal( battle1Mount );

			// 比較的距離が離れていてもクリーチャー側の設定によって移動でとトドメ攻撃を行う.
			var battle1FinishFlow = new Battle1FinishFlow();
			// 条件 : デバッグボタン.
			battle1FinishFlow.evaluation.addEvaluator( new DebugButton( via.hid.GamePadButton.LUp, via.hid.GamePadButton.RRight ) );
			SubGoalUpdater.addInterruptGoal( battle1FinishFlow );

			// 投げ攻撃.
			var battle2ThrowFlow = new Battle2ThrowFlow();
			// 条件 : デバッグボタン.
			battle2ThrowFlow.evaluation.addEvaluator( new DebugButton( via.hid.GamePadButton.LRight, via.hid.GamePadButton.RRight ) );
			SubGoalUpdater.addInterruptGoal( battle2ThrowFlow );

			// 専用攻撃(単発 / 刺し).
			var battle4StabAttack = new Battle4StabAttack();
			// 条件 : デバッグボタン.
			battle4StabAttack.evaluation.addEvaluator( new DebugButton( via.hid.GamePadButton.LLeft, via.hid.GamePadButton.RLeft ) );
			SubGoalUpdater.addInterruptGoal( battle4StabAttack );

			// 専用でつかみ（刺し・ベースのみ）
			var battle4StabGrapple = new Battle4StabGrapple();
			// 条件 : 攻撃をすり抜けてつかまれる状態.
			battle4StabGrapple.evaluation.addEvaluator( new app.Em2000.Evaluator.ConditionEvaluator( ()=>{
				// Unlike the other interrupts this one uses no buttons; it fires while the action
				// controller's isHitAttackToGrapple flag is set.
				return this.MyAction.isHitAttackToGrapple;
			} ) );
			SubGoalUpdater.addInterruptGoal( battle4StabGrapple );
		}
		/// <summary>
		/// Button is tested with getButtonDown, while the two triggers and DPad are tested with
		/// getButton.
		/// </summary>
		private class DebugButton : app.AI.CommonEvaluator.ConditionBase {
			private via.hid.GamePadButton DPad;
			private via.hid.GamePadButton Button;
			public DebugButton(via.hid.GamePadButton dPad, via.hid.GamePadButton button) {
				DPad = dPad;
				Button = button;
			}

			protected override bool condition() {
				// デバッグボタン押下条件.
				if(MergeDevice.getButton(via.hid.GamePadButton.LTrigTop) &&
					MergeDevice.getButton(via.hid.GamePadButton.LTrigBottom) &&
					MergeDevice.getButton(DPad) &&
					MergeDevice.getButtonDown(Button)) {
					return true;
				}

				return false;
			}
		}
	}


	// ---------------------------------------------
	// デバッグ用.
	// ---------------------------------------------
	public class DebugIdle : Base {
		protected override void activateOwn() {
			base.activateOwn();

			var action = new app.AI.CommonGoal.Action();
			// The evaluators test that the raw left stick reads exactly 0 on both axes, so even a
			// tiny deflection fails, and that auto action is disabled.
			action.evaluation.addEvaluator( new app.Em2000.Evaluator.ConditionEvaluator(()=>{return MergeDevice.getAxisRaw_L().x == 0.0f && MergeDevice.getAxisRaw_L().y == 0.0f;}) );
			action.evaluation.addEvaluator( new app.Em2000.Evaluator.ConditionEvaluator(()=>{return this.MyAction.actionDebug.IsEnableAutoAction == false;}) );
			SubGoalUpdater.addBasicGoal( action );
		}

		// sub以外の処理は用意しない.
		protected override bool processOwn() {
			// The base result is discarded; false keeps this goal from ending itself.
			base.processOwn();

			return false;
		}
	}

	// ---------------------------------------------
	// 待機.
	// ---------------------------------------------
	public class Idle : Base {
		public override bool precondition() {
			// Always selectable, even without a target, unlike Base, which requires
			// Context.Target.
			return true;
		}
		protected override void activateOwn() {
			base.activateOwn();

			// Requests action code 0 with no evaluators attached.
			var action = new app.AI.CommonGoal.Action() {
				ActionCode = new ActionCode(0)
			};
			SubGoalUpdater.addBasicGoal( action );
		}
	}

	// ---------------------------------------------
	// チャプター1戦闘.
	// ---------------------------------------------
	public class Chapter1Battle1 : Base {
		// 初フレームのみ実行の処理.
		protected override void activateOwn() {
			// Reordering the addBasicGoal calls below reorders the battle; the arbitrator setting
			// is applied before any goal is added.
			base.activateOwn();

			// ---------------------------------------------
			// 上から順に行動.
			// ---------------------------------------------

			// 自子のフレーム完了で決定するモードにする.
			SubGoalUpdater.basicGoalSelectSetting = new AI.GoalArbitrator.Setting{
				selectMode = AI.GoalArbitrator.Mode.Step,
				selectCycle = AI.GoalArbitrator.Cycle.Permitted,
				isSelectOnFinish = true,
			};


			// 這いずる行動.
			SubGoalUpdater.addBasicGoal( new Battle1Crawl() );

			// 包丁投げ.
			SubGoalUpdater.addBasicGoal( new Battle1ThrowStairs() );

			// アイドル行動.
			SubGoalUpdater.addBasicGoal( new Battle1Idle() );

			// 騎乗攻撃.
			SubGoalUpdater.addBasicGoal( new Battle1Mount() );

			// トドメ攻撃.
			SubGoalUpdater.addBasicGoal( new Battle1FinishFlow() );


			// 死亡.
			SubGoalUpdater.addBasicGoal( new Battle1Dead() );
		}

		// sub以外の処理は用意しない.
		protected override bool processOwn() {
			// Returning false leaves ending and progression to the subgoals.
			return false;
		}

	}



	// ---------------------------------------------
	// チャプター1戦闘 : 這いずる.
	// ---------------------------------------------
	public class Battle1Crawl : MoveToBase {
		/// <summary>
		/// Combined in MoveToBase with the default ActionType of -1 to form the ActionCode.
		/// </summary>
		protected override app.Em2000.Action.ActionNo ActionID{ get{return app.Em2000.Action.ActionNo.Chapter1Battle1Crawl;} }

		protected override void doSetup() {
			base.doSetup();

			// EndDistance is read from the battle directive once, at setup.
			this.EndDistance = this.Context.battleDirective.chapter1Battle1.CrawlGrappleInRange;
		}

		protected override bool processOwn() {
			// Ends successfully before MoveToBase runs once the 3D distance to Target is within
			// EndDistance; for example, with EndDistance 2.0 a distance of 1.9 ends it. Target is
			// assigned in Base.activateOwn, so activation must come first.
			if ( MathEx.distance( Context.GameObject.Transform.Position, this.Target.Transform.Position ) <= this.EndDistance ) {
				sendSuccessEvent();
				return true;
			}

			return base.processOwn();
		}
	}


	// ---------------------------------------------
	// チャプター1戦闘 : 包丁投げ.
	// ---------------------------------------------
	public class Battle1ThrowStairs : GrappleBase {
		/// <summary>
		/// Only the action number differs; the precondition and the request come from GrappleBase.
		/// </summary>
		protected override app.Em2000.Action.ActionNo ActionID{ get{return app.Em2000.Action.ActionNo.Chapter1Battle1ThrowStairs;} }
	}

	// ---------------------------------------------
	// チャプター1戦闘 : アイドル.
	// ---------------------------------------------
	public class Battle1Idle : ActionBase {
		/// <summary>
		/// Status of Context.Target, fetched on activation.
		/// </summary>
		private ICharacterStatus TargetStatus ;

		protected override void doSetup() {
			base.doSetup();

			// Uses the literal code 4, set in setup rather than through ActionID like the sibling
			// goals.
			this.ActionCode  = new ActionCode( 4 );
		}

		// 初フレームのみ実行の処理.
		protected override void activateOwn() {
			base.activateOwn();

			// The kitchen knife is equipped in the right hand on every activation.
			MyEquipManager.equipWeapon( WeaponID.KitchenKnife, CharacterDefine.Hand.Right );

			this.TargetStatus = Util.getCharacterStatus<ICharacterStatus>( this.Context.Target );
		}

		protected override bool processOwn() {
			// Succeeds as soon as the target's isSetMotionExternalTask is false, possibly on the
			// first frame; until then the goal stays active.
			if(this.TargetStatus.isSetMotionExternalTask == false){
				sendSuccessEvent();
				return true;
			}
			return false;
		}
	}

	// ---------------------------------------------
	// チャプター1戦闘 : 騎乗.
	// ---------------------------------------------
	public class Battle1Mount : GrappleBase {
		protected override app.Em2000.Action.ActionNo ActionID{ get{return app.Em2000.Action.ActionNo.Chapter1Battle1Mount;} }
	}


	// ---------------------------------------------
	// チャプター1戦闘 : 追いかける.
	// ---------------------------------------------
	public class Battle1Chase : MoveToBase {
		protected override app.Em2000.Action.ActionNo ActionID{ get{return app.Em2000.Action.ActionNo.Chapter1Battle1Run;} }
		/// <summary>
		/// Type 0 gives the pair (Chapter1Battle1Run, 0), which keeps it apart from Battle1Closer's
		/// type 1.
		/// </summary>
		protected override int ActionType{ get{return 0;} }

		protected override void doSetup() {
			base.doSetup();

			// Movement ends only at a distance of 0.1.
			this.EndDistance = 0.1f;
		}


	}

	// ---------------------------------------------
	// チャプター1戦闘 : とどめ攻撃のフロー.
	// ---------------------------------------------
	public class Battle1FinishFlow : MoveGrappleFlowBase {
		protected override void doSetup() {
			base.doSetup();

			// ---------------------------------------------
			// 移動ゴールセット.
			// 設定出来ない場合はnullのままで移動を行わない.
			// ---------------------------------------------
			this.MoveGoal = new Battle1Chase();

			// ---------------------------------------------
			// つかみゴールセット.
			// 設定出来ない場合はnullのままでつかみを行わない.
			// ---------------------------------------------
			this.GrappleGoal = new Battle1Finish();

			// つかみが行われる範囲変更（しばらくは近場で止まるようエディット値設定.
			this.GrappleInRangeDistance = this.Context.battleDirective.chapter1Battle1.RunGrappleInRange; 
		}
	}

	// ---------------------------------------------
	// チャプター1戦闘. : 追いかける（近）
	// ---------------------------------------------
	public class Battle1Closer : MoveToBase {
		protected override app.Em2000.Action.ActionNo ActionID{ get{return app.Em2000.Action.ActionNo.Chapter1Battle1Run;} }
		/// <summary>
		/// Type 1 variant of the same run action used by Battle1Chase.
		/// </summary>
		protected override int ActionType{ get{return 1;} }

		protected override void doSetup() {
			base.doSetup();

			this.EndDistance = 0.1f;
		}


	}



	// ---------------------------------------------
	// つかみアクション.
	// 終了したら待機に戻る.
	// ---------------------------------------------
	public class Battle1Finish : GrappleBase {

		// アクション番号.
		protected override Em2000.Action.ActionNo ActionID{ get{return Em2000.Action.ActionNo.Chapter1Battle1Finish;} }

		// 初フレームのみ実行の処理.
		protected override void activateOwn() {
			// GrappleBase sets the angry face in this call; the next call replaces it with
			// NoDefault.
			base.activateOwn();

			// つかみは擬態表情.
			this.Context.setDefaultFacial( Em2000Think.FacialBasicID.NoDefault );
		}
	}

	// ---------------------------------------------
	// チャプター1戦闘. : 死亡.
	// ---------------------------------------------
	public class Battle1Dead : Base {

		// 初フレームのみ実行の処理.
		protected override void activateOwn() {
			base.activateOwn();

			// 戦闘終了.
			via.debug.infoLine("sendBattleEnded");
			// The battle end is sent before finishDead, and the default face changes last.
			MyAction.sendBattleEnded();

			// 死亡終了.
			MyAction.finishDead(false, true);

			// デフォルト表情を擬態にする.
			this.Context.setDefaultFacial( Em2000Think.FacialBasicID.NoDefault );
		}

		// sub以外の処理は用意しない.
		protected override bool processOwn() {
			return false;
		}
	}

}
