/*
 * Negation of the enemy in-range check. It passes when the think component's squared target
 * distance lies outside the configured distance, and enemyThink is assigned in setup.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator{

	public class OutRange:app.AI.CommonEvaluator.OutRange
		{

		public EnemyThinkBase enemyThink {
			get;
			private set;
		}

		public override void setup () {
			base.setup ();

			enemyThink = Context as EnemyThinkBase;
		}
		public OutRange (app.AI.AITarget aitarget, float distance) : base (aitarget, distance, false)
		{
		}

		protected override bool condition()
		{
			return !insideRange( enemyThink.getTargetDistanceSq() );
		}
	}
}
