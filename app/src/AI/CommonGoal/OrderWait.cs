/*
 * Follows a wait order. It does nothing while CommonThinkOrder.Wait is ordered and finishes once
 * that order is withdrawn, sending no success or fail event itself.
 */
using via;

namespace app.AI.CommonGoal
{
	/**
	@brief 「待機」命令に従う
	*/
	public class OrderWait : OrderExecute
	{
		public override bool precondition()
		{
			// 命令生存チェック
			return Context.thinkOrder.isOrdered( CommonThinkOrder.Wait );
		}

		protected override void activateOwn()
		{
			base.activateOwn();
		}

		protected override bool processOwn()
		{
			// 命令生存チェック
			if( Context.thinkOrder.isOrdered( CommonThinkOrder.Wait ) == false )
			{
				// 命令が来ないなら終了
				return true;
			}
			return false;
		}
	}
}
