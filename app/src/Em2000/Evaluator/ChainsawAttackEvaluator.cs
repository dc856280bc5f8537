/*
 * Allows the chainsaw attack only when the enemy is not grappling, the target is within Distance
 * by the CheckRange measure, and MathEx.isFrontDeg places the target within FrontAngle of the
 * enemy's facing. setup must run before condition, because it fetches the status that is read
 * first.
 */
namespace app.Em2000.Evaluator
{
	public class ChainsawAttackEvaluator : app.AI.CommonEvaluator.CheckRange
	{
		private IEm2000Status MyStatus;
		private float FrontAngle;

		public ChainsawAttackEvaluator(app.AI.AITarget aiTarget, float distance, float frontAngle, bool useNav = false) : base(aiTarget, distance, useNav)
		{
			FrontAngle = frontAngle;
		}

		public override void setup()
		{
			base.setup();
			this.MyStatus = Util.getCharacterStatus<IEm2000Status>(Context.GameObject);
		}

		protected override bool condition()
		{
			if(MyStatus.IsGrapple)
			{
				return false;
			}
            float distanceSq = 0;
			if(this.getDistanceSq(ref distanceSq))
			{
				if (this.insideRange(distanceSq))
				{
					if (MathEx.isFrontDeg(this.Context.GameObject.Transform, AITarget.getPosition(), FrontAngle))
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
