/*
 * Passes unless the enemy status exists and forbids disappearing; a missing status passes.
 */
namespace app.AI.MansionAIEvaluator
{
	public class PermitDisappearCondition : SetConditionBase
	{
		protected override bool condition()
		{
			if (Context.enemyStatus != null && Context.enemyStatus.isForbidDisappear)
			{
				return false;
			}

			return true;
		}
	}
}
