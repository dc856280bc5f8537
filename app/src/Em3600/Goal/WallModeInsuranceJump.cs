/*
 * Fallback jump for wall movement. It fires when a next wall point has been chosen but the body
 * has found no ground or is facing a wall, and the current action is neither Jump nor WallAttack.
 * Those conditions must hold long enough for the timer set to 5 seconds to report through
 * checkUpdate. The goal then jumps straight to the chosen point, re-selecting every frame.
 */
using System;
using app;
using app.AI;

namespace app.Em3600.Goal
{
	using jumpActionType = Action.Jump.JumpTarget;
	using Jump_Type= Action.Jump.Type;
	
	public class WallModeInsuranceJump : Base
	{
		protected override void doSetup()
		{
			base.doSetup();
			// The timer counts up toward CheckTime. It is set here rather than in the field
			// initializer, after the base setup.
			Timer.set(CheckTime, false, TinyTimer.Mode.Up);
		}

		public override bool precondition()
		{
			//次のポイントが選ばれているのに
			if (Context.currentMotherWallInfo.currentWallTargetPoint != null)
			{
				//足場を見つけていなくて(一番最初の時とジャンプ離脱後に短時間不要に入る)
				//空中判定なら(中央にも使用しています))
				//もしくは足場に近すぎたら
				if (!MyMovement.IsFoundGround || MyAction.IsFowardWall)
				{
					//同じ遷移行動でない
					if (MyAction.myCommandActionController.currentActionNo != (int)app.Em3600.Action.ActionNo.Jump && 
						MyAction.myCommandActionController.currentActionNo != (int)app.Em3600.Action.ActionNo.WallAttack)
					{
						// The timer advances only while every condition above holds. This path
						// returns without resetting it.
						if (Timer.checkUpdate(false))
						{
							return true;
						}
						return false;
					}
				}
			}

			// Any other path resets the timer, so the wait starts over whenever the conditions
			// break.
			Timer.reset();

			return false;
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			// Reset on activation so the next trigger needs a fresh wait.
			Timer.reset();
			SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
			SubGoalUpdater.basicGoalSelectCycle = AI.GoalArbitrator.Cycle.EveryFrame;

			//ジャンプ意思決定基層目標
			var jumpTarget=new jumpActionType(Context.currentMotherWallInfo.currentWallTargetPoint.GameObject);
			//ジャンプ型
			var jump = new Jump(jumpTarget, Jump_Type.JumpM);
			SubGoalUpdater.addBasicGoal(jump);
		}

		private TinyTimer Timer = new TinyTimer();
		private float CheckTime = 5.0f;


	}

}
