/*
 * Checks that the target's vertical offset from this enemy lies inside an inclusive range.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator{
	public class HeightRange : EnemyConditionBase
	{
		
		private AITarget AItarget;
		private vec2 range;
		public HeightRange(AITarget target, vec2 v)
		{
			AItarget = target;
			range = v;
		}

		protected override bool condition()
		{
			// A zero-length range, (0,0), turns the check off and passes even without a target.
			if(vector.length(range)==0) return true;
			if(AItarget.TargetObj == null) return false;
			vec3 vec = AItarget.TargetObj.Transform.Position - enemyThink.GameObject.Transform.Position;
			// range.x is the lower bound and range.y the upper bound; for example (-1,2) accepts
			// offsets from -1 up to 2.
			return (range.x <= vec.y && vec.y <= range.y);
		}
	}
}
