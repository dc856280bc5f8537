/*
 * Runs one fixed action while MyAction.IsGetIntoCar is set. Activation switches sub-goal selection
 * to Step mode and adds a single Action goal carrying ActionCode 25.
 */
using System;
using via;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3000.Goal;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
	//----------------------------------------------
	//! @brief Dave 最終 車に乗る 運転
	public class Chapter3Battle1FinalTurnForGetIntoCar : Base
	{
		private ActionCode _ActionCode;
		
		public override bool precondition()
		{
			return MyAction.IsGetIntoCar;
		}
		
		protected override void activateOwn()
		{
			base.activateOwn();
			
			// ステップで処理
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
			
			_ActionCode = new ActionCode( 25 );  // 車に寄りかかる
			
			// The fully qualified name selects the CommonGoal Action class for the action
			// sub-goal.
			app.AI.CommonGoal.Action a = new app.AI.CommonGoal.Action();
			a.ActionCode = _ActionCode;
			SubGoalUpdater.addBasicGoal( a );
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}
}
