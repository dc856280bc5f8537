/*
 * Runs escape mode. On activation it picks the nearest Hide-type mother hole in the current zone;
 * if none exists, it reverts to Normal mode and fails. Otherwise it queues, under Step selection,
 * an EscapeMoveToPosition to the hole's hideActionStartPos followed by HideChoice. JumpGround,
 * Fall and NoMoveInsuranceJump are added as interrupt goals evaluated every frame under
 * FirstScore, and success from HideChoice, Fall or the insurance jump ends Escape with success.
 * processOwn fails the goal whenever the mode changes. EscapeMoveToPosition adds a turn interrupt
 * whose target it refreshes every frame.
 */
using System;
using app.AI;
using app.AI.CommonGoal;
using app.Collision;
using app.Command;
using app.Em3600.Action;
using app.Em3600.Evaluator;
using app.Em3600.Goal;
using via;

namespace app.Em3600.Goal
{
	using Action = app.AI.CommonGoal.Action;

	// 逃げるモード
	// 天井から落ちて来た直後のようなモードであることが前提
	public class Escape : Base
	{
		const float CheckDist = 30.0f;
		
		private TinyTimer ForceExitTimer = new TinyTimer();
		/// <summary>
		/// Armed on activation and read only by the move goal's EndHandler.
		/// </summary>
		private float ForceExitTime = 30.0f;

		public override bool precondition()
		{
			return Context.currentMode == Em3600Think.Mode.Escape;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			MyAction.setFilterInfo(CollisionSystem.Filter.TerrainCheckBoss);
			MyAction.requestResidentEffect();
			MyAction.finishSneakHintEffect();
			ForceExitTimer.set(ForceExitTime, false);


			//
			// 逃げる先を決める
			//
			// 隠れる穴を取ってくる
			MotherHolePoint hideHole = Context.currentMotherHoleInfo.getNearSelectTypeHole(
																			Context.GameObject
																			, Em3600Think.MotherHoleInfo.HoleType.Hide
																			, Context.currentExistZoneInfo.currentMineExistZoneNo
																			);
			// Mode is reset before failing, so this goal's precondition (Mode.Escape) no longer
			// matches.
			if( hideHole == null )
			{
				// え・・・・・・
				Context.currentMode = Em3600Think.Mode.Normal;
				sendFailEvent();
				return;
			}

			//
			// 逃げる場所決定
			// 

			// 逃げる位置をきめる（これは天井の中にあるポイント　この直上に穴があるはず）
			if (Context.currentPhase != Em3600Think.Phase.Last)
			{
				// The random message is skipped in the Last phase.
				MyAction.setRandomMessage(ref MyAction.messageListPack.LMFAOMessage, true, false);
			}

			// One value shared by the move goal, HideChoice's lerp and the JumpGround warp
			// fallback.
			vec3 targetPos = hideHole.hideActionStartPos;

			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
			{
				// The end distance is 0.5 instead of the default 1.0.
				EscapeMoveToPosition goal = new EscapeMoveToPosition(targetPos, new FourLegMove(), 0.5f);
				goal.EndHandler = (MoveToTarget.MoveInfo info) => 
				{
					// 強制的に抜けるタイムをみておく
					if(ForceExitTimer.checkUpdate())
					{
						// Returns true only once ForceExitTimer has fired; until then the handler
						// never ends the move.
						return true;
					}
					return false;
				};

				SubGoalUpdater.addBasicGoal(goal);
			}

			// 噛み血後隠れる
			{
				HideChoice goal = new HideChoice();
				// hideHole is non-null here, so HideChoice's precondition passes.
				goal.HideTargetHole = hideHole;
				goal.LerpTargetPos = targetPos;
				goal.SuccessHandler += () =>
				{
					sendSuccessEvent();
				};

				SubGoalUpdater.addBasicGoal(goal);
			}

			// 一応中断出来るように
			// 中断は現在綺麗なやり方がない
			SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;
			{
				Goal.JumpGround goal = new Em3600.Goal.JumpGround();
				goal.FailHandler += () =>
				{
					// 地面が見つかんなかった
					debug.errorLine("[Em3600]Escape中に地面にジャンプしようとしたけど地面が無かった・・　無理やり位置を飛ばします");

					// 無言でワープする
					MyAction.movementController.warp(targetPos, Context.GameObject.Transform.Rotation);
				};
				SubGoalUpdater.addInterruptGoal(goal);
			}

			// 落下
			{
				Goal.Fall goal = new Em3600.Goal.Fall();
				goal.SuccessHandler += () =>
				{
					// DontFallのミス等で落下して成功したら何かかこかのタイミングで終了させないとまずい
					sendSuccessEvent();
				};
				SubGoalUpdater.addInterruptGoal(goal);
			}

			// 移動方向を見て前向きに移動出来なかった時は強制バックジャンプ
			{
				Base goal = new NoMoveInsuranceJump();
				// The insurance jump is only eligible while neither hiding nor appearing.
				goal.evaluation.addEvaluator(new IsNotHide());
				goal.evaluation.addEvaluator(new IsNotAppear());
				goal.SuccessHandler += () =>
				{
					sendSuccessEvent();
				};
				SubGoalUpdater.addInterruptGoal(goal);
			}

		}

		protected override bool processOwn()
		{
			// ……一応出とく
			if (Context.IsChangeMode)
			{
				// 途中で攻撃を受けた等なら
				Context.navigation.suspend();
				sendFailEvent();
				return true;
			}

			return false;
		}
	}

	// 逃げる方に移動する
	public class EscapeMoveToPosition : DefaultMoveToPosition
	{
		/// <summary>
		/// The same instance is handed to IsBack, so updating TargetPos in processOwn updates what
		/// the evaluator sees.
		/// </summary>
		private AITarget TurnTarget;

		public EscapeMoveToPosition(vec3 targetPos,MoveBehaviorBase moveGoal,float endDistance = 1.0f)
			:base(targetPos,moveGoal,endDistance)
		{
		}

		protected override void activateOwn()
		{
			// デフォルト実行
			base.activateOwn();

			// 目的地へ旋回するやつ
			TurnTarget = new AITarget()
			{
				TargetPos = Context.moveTargetPos,
			};

			FourLegMoveBackTurn turn = new FourLegMoveBackTurn();
			// The turn is gated by IsBack against the moving turn target.
			turn.evaluation.addEvaluator(new IsBack(TurnTarget));
			turn.SuccessHandler += () =>
			{
				// After a successful turn the goal is put to sleep rather than ending the move.
				turn.toSleep();
			};
			SubGoalUpdater.addInterruptGoal(turn);
		}

		protected override bool processOwn()
		{
			// RootGoalがactive中は旋回ゴールでターゲットを更新する　流石にややこしい作りしてんな　慣れないな・・
			TurnTarget.TargetPos = Context.moveTargetPos;

			return base.processOwn();
		}
	}
}
