/*
 * Asks the car's CarInGarage component to let the owner get in, and returns from processOwn
 * whether that request failed.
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
	//! @brief Dave 最終 最終戦車に乗る 運転
	public class Chapter3Battle1FinalGetIntoCar : Base
	{
		bool IsFail;
		
		public override bool precondition()
		{
			return MyAction.IsGetIntoCar;
		}
		
		protected override void activateOwn()
		{
			base.activateOwn();

			// IsFail starts true, so a missing CarObj or component counts as failure. Only a true
			// result from requestEnemyGetInto clears it.
			IsFail = true;
			
			if( MyAction.CarObj != null )
			{
				CarInGarage car = MyAction.CarObj.getComponent<CarInGarage>();
				if( car != null )
				{
					IsFail = !( car.requestEnemyGetInto() );
				}
			}
		}

		protected override bool processOwn()
		{
			return IsFail;
		}
		
		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}
}
