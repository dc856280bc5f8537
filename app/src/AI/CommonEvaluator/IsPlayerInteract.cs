/*
 * Reports whether InteractManager says an interaction is happening now.
 */
using via;

namespace app.AI.CommonEvaluator
{
	/**
	@brief プレイヤーがインタラクト中か
	*/
	public class IsPlayerInteract : ConditionBase
	{
		protected override bool condition()
		{
			return InteractManager.IsNowInteract;
		}
	}
}
