/*
 * While a Goto order is active, reuses the context's move-to goal for the CommonOrderGoto
 * category. It points that goal at the order's target with a 0.5 end distance and forwards its
 * success or failure. On termination it reports the outcome back to the order.
 */
using via;

namespace app
{
	namespace AI
	{
		namespace CommonGoal
		{
			/// <summary>
			/// 指定した位置に向かうようにする
			/// </summary>
			public class OrderGoto : OrderExecute
			{
				const float GotoEndDistance = 0.5f;

				public override bool precondition()
				{
					return Context.thinkOrder.isValid && Context.thinkOrder.isOrdered(CommonThinkOrder.Goto);
				}

				protected override void activateOwn()
				{
					base.activateOwn();

					var goal = Context.getMoveToGoal((uint)emMoveToCategory.CommonOrderGoto);
					goal.aiTarget = Context.thinkOrder.getGotoParam().getTarget();
					goal.endDistance = GotoEndDistance;
					goal.SuccessHandler += () => { sendSuccessEvent(); };
					goal.FailHandler += () => { sendFailEvent(); };

					SubGoalUpdater.addBasicGoal(goal);
				}

				protected override bool processOwn()
				{
					return true;
				}

				protected override void terminateOwn()
				{
					///得られた結果を記録
					if(isSuccess) {
						sendOrderResult(true);
					}
					else if(isFail) {
						sendOrderResult(false);
					}

					base.terminateOwn();
				}
			}
		}
	}
}
