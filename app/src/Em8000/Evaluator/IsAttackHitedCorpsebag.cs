/*
 * True only when the Em8000 action status exists and flags an attack hit on a corpsebag.
 */
namespace app.Em8000.Evaluator
{
	public class IsAttackHitedCorpsebag : ConditionBase
	{
		protected override bool condition()
		{
			if (MyAction.Em8000ActionStatus == null) return false;
			return MyAction.Em8000ActionStatus.IsAttackHitToCorpsebag;
		}
	}
}
