/*
 * Runs the same facing test as the front-attack check, but the supplied delegate can override it.
 * When the delegate returns true the check passes whatever the facing.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;
using System;

namespace app.Enemy.Evaluator
{
	public class IsAttackFromFrontWithDirective : EnemyConditionBase
	{
		private AITarget AItarget;
		private Func<bool> withDirective;
		public IsAttackFromFrontWithDirective(AITarget target, Func<bool> directive)
		{
			AItarget = target;
			withDirective = directive;
		}

		protected override bool condition()
		{
			if (AItarget.TargetObj == null) return false;

			// The directive is called only after the target check, so a missing target still fails
			// even if the directive would return true.
			if (withDirective()) return true;

			if (MathEx.isBackDeg(AItarget.TargetObj.Transform, Context.GameObject.Transform.Position, 180f)) return false;

			return MathEx.isFrontDeg(Context.GameObject.Transform, AItarget.TargetObj.Transform.Position, 180f);

		}
	}
}
