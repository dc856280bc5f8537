/*
 * Turns a hit from above into one of two reactions, chosen by leg state. DamageBackJump queues two
 * basic goals under Step selection. The first is a Damage action that pushes the stick toward
 * TargetDir and swaps terrain collision filters. The second is FourLegRevMoveUp, whose
 * precondition only passes in FourLegRev. Outside FourLegRev, the Damage action's success ends the
 * parent. In FourLegRev, the climb ends it once it has risen far enough or its FailTimer fires,
 * measuring the rise from the position stored when DamageBackJump activated.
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

	// 上からの攻撃を受けた時の処理
	public class DamageBackJump : DamageBack
	{
		/// <summary>
		/// Passes targetDir and the hit info to DamageBack unchanged and adds no state of its own.
		/// </summary>
		public DamageBackJump(vec3 targetDir, CollisionSystem.HitResult info)
			: base(targetDir, info)
		{
		}

		public override bool precondition()
		{
			// No state filter here, so eligibility depends only on whoever adds this goal.
			return true;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			// 歩行直行
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
			{
				Action goal = new Action() { ActionCode = new ActionCode((int)app.Em3600.Action.ActionNo.Damage) ,CancelableEnd = true};
				goal.ActivateHandler += () =>
				{
					// While the damage action runs, terrain checks use the character filter.
					// TerminateHandler swaps it back afterwards.
					MyAction.setFilterInfo(CollisionSystem.Filter.TerrainCheckCharacter);
				};
				goal.ExecuteHandler += (ActionCode code) =>
				{
					// ……ステート兼用 なんか雑コード
					if (Context.currentLegState != Em3600Think.LegState.FourLegRev)
					{
						// Pushes a full-magnitude (1.0) stick input toward TargetDir on every
						// execute frame, but not in FourLegRev, where movement is left to
						// FourLegRevMoveUp.
						MyAction.myCommandRequester.addRequestWithStickTargetDir(CommonID.MoveDirection, 1.0f, TargetDir);
					}
				};
				goal.SuccessHandler += () =>
				{
					// ……ステート兼用 なんか雑コード
					if (Context.currentLegState != Em3600Think.LegState.FourLegRev)
					{
						// In FourLegRev this action's success does not end the parent; the later
						// FourLegRevMoveUp reports success instead.
						sendSuccessEvent();
					}
				};
				goal.TerminateHandler += () => 
				{
					// ……ステート兼用 なんか雑コード
					if (Context.currentLegState != Em3600Think.LegState.FourLegRev)
					{
						// The filter restored depends on leg state: the enemy filter when not
						// reversed, the boss filter in FourLegRev.
						MyAction.setFilterInfo(CollisionSystem.Filter.TerrainCheckEnemy);
					}
					else 
					{
						MyAction.setFilterInfo(CollisionSystem.Filter.TerrainCheckBoss);
					}
				};
				SubGoalUpdater.addBasicGoal(goal);                     
			}

			{
				// 座標だけ記憶
				vec3 startPos = Context.GameObject.Transform.Position;
				// startPos is read when DamageBackJump activates, before the damage action runs,
				// so the climb height is measured from where the hit was taken.
				Base goal = new FourLegRevMoveUp(startPos);
				goal.SuccessHandler += () => 
				{
					sendSuccessEvent();
				};
				SubGoalUpdater.addBasicGoal(goal);
			}
		}

		protected override bool processOwn()
		{
			// Has no per-frame logic of its own; ending comes only from the sub-goal success
			// handlers.
			return false;
		}
	}

	// 逆４足から壁移動に移行させるための動き
	public class FourLegRevMoveUp : Base
	{
		// せめて2メートルくらいは登らないと・・・
		private static readonly float NeedHeight = 2.5f;

		// いくら何でも10秒も登ってたらおかしいだろ　おかしかったら処理切る
		private static readonly float FailTime = 10.0f;

		/// <summary>
		/// Baseline for the rise test in ExecuteHandler; only its y is read.
		/// </summary>
		private vec3 StartPos;

		private TinyTimer FailTimer = new TinyTimer();

		public FourLegRevMoveUp(vec3 startPos)
		{
			StartPos = startPos;
		}

		public override bool precondition()
		{
			return Context.currentLegState == Em3600Think.LegState.FourLegRev;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			// Armed once on activation and polled on every execute frame of the move action.
			FailTimer.set(FailTime, false);

			
			// とりあえず滑る壁が発見された時くらいしか切り分け処理はないだろう
			float moveHeight = NeedHeight;
			{
				// ふくらはぎくらいから検査しようぜ
				float cellLength = 0.3f;

				// 各足がめり込んだらそこに地面が有るんだきっと
				vec3 castStart = Context.GameObject.Transform.Position + Context.GameObject.Transform.AxisY * (cellLength + 0.1f);
				// The start is offset along the body's own Y axis, but the cast runs 10 units
				// along world up.
				vec3 caststEnd = castStart + vec3.AxisY * 10.0f;
				var filter = CollisionSystem.Filter.TerrainCheckEnemy;

				// レイキャスト
				CollisionSystem.HitResult info = new CollisionSystem.HitResult();
				// If there is no CollisionSystem or the sphere hits nothing, moveHeight stays at
				// NeedHeight (2.5).
				if (SingletonBehavior<CollisionSystem>.Instance != null
					&& SingletonBehavior<CollisionSystem>.Instance.castSphere(cellLength, castStart, caststEnd, ref info, filter, false))
				{
					// Example: a hit at y=5.2 with castStart.y=4.0 gives 1.2, which is below 2.5
					// and so becomes moveHeight.
					float currentHeight = info.Position.y - castStart.y;
					if (currentHeight < moveHeight)
					{
						// 要請高さより足場が低かったら高さメンバを変える
						moveHeight = currentHeight;
					}
				}
			}
			
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			{
				Action goal = new Action() { ActionCode = new ActionCode((int)Em3600.Action.ActionNo.FourLegRevMove) };
				goal.evaluation.addEvaluator(new IsFourLegRevMode());
				goal.ExecuteHandler += (ActionCode code) =>
				{
					MyAction.myCommandRequester.addRequest(Em3600CommandID.FourLegRevMove);
					MyAction.myCommandRequester.addRequestWithStickTargetDir(CommonID.MoveDirection, 1.0f, -vec3.AxisY);

					float addHeight = Context.GameObject.Transform.Position.y - StartPos.y;
					// Example: StartPos.y=0 with moveHeight 2.5 ends the action once the body
					// passes y=2.5.
					if (addHeight > moveHeight)
					{
						// The running action is ended before success is reported.
						MyAction.myCommandActionController.currentAction.end();
						sendSuccessEvent();
					}

					// Checked separately from the height test, so both can send success in the
					// same frame. A timeout reports success, not failure.
					if(FailTimer.checkUpdate())
					{
						debug.traceLine("[Em3600] 逆４足張り付き中の壁移動を強制終了します（天井に引っかかってた？）");
						sendSuccessEvent();						
					}
				};
				SubGoalUpdater.addBasicGoal(goal);
			}
		}
	}

}
