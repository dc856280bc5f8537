/*
 * True only when player status exists and reports a cut leg.
 */
namespace app.Em8000.Evaluator
{
	public class IsPlayerCuttedLeg : ConditionBase
	{
		protected override bool condition()
		{
			if (this.PlayerStatus == null) return false;
			return this.PlayerStatus.isLegCut;
		}
	}
}
