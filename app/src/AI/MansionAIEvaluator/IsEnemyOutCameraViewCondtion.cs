/*
 * Passes whenever the set controller reports its enemy not in camera view.
 */
namespace app.AI.MansionAIEvaluator
{
	public class IsEnemyOutCameraViewCondtion : SetConditionBase
	{
		protected override bool condition()
		{
			if (Context.isEnemyInCameraView)
			{
				return false;
			}

			return true;
		}
	}
}
