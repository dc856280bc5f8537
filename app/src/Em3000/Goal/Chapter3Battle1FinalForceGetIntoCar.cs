/*
 * While a target is held, activation requests the Chapter3Battle1_GetIntoCar think order and sets
 * MyAction.IsForceGotoCarEnd.
 */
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
	public class Chapter3Battle1FinalForceGetIntoCar : Base
	{
		public override bool precondition()
		{
			return hasTarget();
		}
		
		protected override void activateOwn()
		{
			base.activateOwn();
			
			// 大声で怒って進行不可能になる
			MyOrder.requestThinkOrder( new Em3000ThinkOrderSet( ThinkOrder.Chapter3Battle1_GetIntoCar ) );
			
			// Chapter3Battle1FinalGotoCarForDriving reads this flag when it picks which message to
			// draw.
			MyAction.IsForceGotoCarEnd = true;
		}

		protected override bool processOwn()
		{
			return true;
		}
		
		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}
}
