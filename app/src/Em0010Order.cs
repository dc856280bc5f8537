/*
 * Em0010's order component; its only override, setThinkState, forwards straight to EnemyOrder, so
 * it behaves like the base apart from implementing IEm0010Order.
 */
using via;
using via.attribute;
using app.AI;

namespace app
{
	[MenuCategory("Behavior/Enemy/Em0010/")]
	public class Em0010Order : EnemyOrder, IEm0010Order
	{
		//====================================================================
		//
		//! @brief アクセス
		//
		//====================================================================
		#region - Access
		//! @brief 思考状態をセット
		public override void setThinkState(AIThinkStateSet thinkStateSet)
		{
			base.setThinkState(thinkStateSet);
		}
		#endregion
	}
}
