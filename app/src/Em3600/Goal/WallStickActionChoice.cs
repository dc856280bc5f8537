/*
 * Chooses wall-stick behaviour. Outside FourLegRev it switches the mode to Wall and succeeds
 * immediately. In FourLegRev it offers FourLegRevWallAttck and then FourLegRevEnd under
 * FirstScore; whichever succeeds sends success and sets Wall mode. FourLegRevEnd picks its exit
 * direction from the first side that has no wall.
 */
using System;
using app.AI;
using app.Em3600.Evaluator;
using app.Em3600.Goal;
using via;
using app.AI.CommonGoal;
using app.Em3600.Action;
using app.Command;

namespace app.Em3600.Goal
{
	using Action = app.AI.CommonGoal.Action;

	// 壁張り付き中の行動　張り付きの終了　攻撃　が主
	// 壁行動以外はすべてこれの子に与える
	public class WallStickActionChoice : Base
	{
		public override bool precondition()
		{
			return true;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			// 演出とかもあるので攻撃より先に書いとく　つーかあったー（ｒ）
			if (Context.currentLegState != Em3600Think.LegState.FourLegRev)
			{
				Context.currentMode = Em3600Think.Mode.Wall;
				sendSuccessEvent();
				// Returning here leaves no sub-goals queued.
				return;
			}

			// 攻撃
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			{
				// 状態変化アクションが現状成功しないので成功宣言をしとく
				Base goal = new FourLegRevWallAttck();
				goal.SuccessHandler += () =>
				{
					// Success is sent before the mode is set.
					sendSuccessEvent();
					Context.currentMode = Em3600Think.Mode.Wall;
				};
				SubGoalUpdater.addBasicGoal(goal);
			}
			

			// 逆４足引き返し
			{
				Base goal = new FourLegRevEnd();
				goal.SuccessHandler += () =>
				{
					sendSuccessEvent();
					Context.currentMode = Em3600Think.Mode.Wall;
				};
				SubGoalUpdater.addBasicGoal(goal);
			}
		}
	}

	public class FourLegRevEnd : Base
	{
		public override bool precondition()
		{
			return Context.currentLegState == Em3600Think.LegState.FourLegRev;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			{
				ActionCode code = new ActionCode( (int)app.Em3600.Action.ActionNo.FourLegRevEnd );
				Em3600.Action.FourLegRevEnd.Type t = Em3600.Action.FourLegRevEnd.Type.Front;

				// Checked in the order Back, Left, Right, and the first side without a wall wins.
				// Front is used only when all three sides have walls.
				if (!MyAction.IsBackWall)
				{
					t = Em3600.Action.FourLegRevEnd.Type.Back;
				}
				else if (!MyAction.IsLeftWall)
				{
					t = Em3600.Action.FourLegRevEnd.Type.Left;
				}
				else if (!MyAction.IsRightWall)
				{
					t = Em3600.Action.FourLegRevEnd.Type.Right;
				}
				code.Type = (int)t;

				Action goal = new Action() { ActionCode = code };
				goal.SuccessHandler += () =>
				{
					sendSuccessEvent();
				};
				// Queued as an interrupt goal, not as a basic goal.
				SubGoalUpdater.addInterruptGoal(goal);
			}
		}
	}
}
