using app;
using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;
using app.Enemy.Evaluator;
using app.Em4100.Evaluator;

namespace app.Em4100.Goal
{
	/// <summary>
	/// Shared form of the Em4100 interrupt goals: the action of the given number aimed at the
	/// target, steering toward it when it starts.
	/// </summary>
	public abstract class TargetActionBase : Base
	{
		private readonly int ActionNo;

		protected TargetActionBase(Em4100.Action.ActionNo actionNo)
		{
			ActionNo = (int)actionNo;
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			SubGoalUpdater.addBasicGoal(new ActionTargetWithStick
			{
				ActionCode = new ActionCode(ActionNo),
				Target = Context.Target,
				DoWaitPermitted = true,
				StickValue = 1.0f,
				RequestTargetDirectionOnExecute = true
			});
		}
	}

	/// <summary>
	/// 掴み: follows a strike that hit (IsSucceededAttackToGrapple) with the grab.
	/// </summary>
	public class Grapple : TargetActionBase
	{
		public Grapple(Em4100Think think)
			: base(Em4100.Action.ActionNo.Grapple)
		{
			this.evaluation.addEvaluator(new HasTarget());
			this.evaluation.addEvaluator(new CanGrapple());
			this.evaluation.addEvaluator(new IsSucceededAttackToGrapple());
			this.scoreWeight = 10.0f;
		}
	}

	/// <summary>
	/// The angry strikes that close in on the target: held back by the shared attack interval and
	/// the attack right, and each by what blocks its path (a ceiling above the jump, a long wall
	/// ahead of the long jump, a wall ahead of the dash).
	/// </summary>
	public abstract class StrikeBase : TargetActionBase
	{
		protected StrikeBase(Em4100.Action.ActionNo actionNo)
			: base(actionNo)
		{
			this.evaluation.addEvaluator(new HasTarget());
			this.evaluation.addEvaluator(new CanGrapple());
			this.evaluation.addEvaluator(new IsAnger());
			this.evaluation.addEvaluator(new HasAttackRight());
			this.evaluation.addEvaluator(new IsAttackInterval { IsInverse = true });
			this.evaluation.addAdditiveEvaluator(new AdditiveSensedAttack((int)actionNo));
		}
	}

	public class StrikeJump : StrikeBase
	{
		public StrikeJump(Em4100Think think)
			: base(Em4100.Action.ActionNo.StrikeJump)
		{
			this.evaluation.addEvaluator(new IsFoundUpperCeil { IsInverse = true });
		}
	}

	public class StrikeLongJump : StrikeBase
	{
		public StrikeLongJump(Em4100Think think)
			: base(Em4100.Action.ActionNo.StrikeLongJump)
		{
			this.evaluation.addEvaluator(new IsFoundFrontLongWall { IsInverse = true });
		}
	}

	public class StrikeDash : StrikeBase
	{
		public StrikeDash(Em4100Think think)
			: base(Em4100.Action.ActionNo.StrikeDash)
		{
			this.evaluation.addEvaluator(new IsFoundFrontWall { IsInverse = true });
		}
	}

	/// <summary>
	/// 飛び越え: leaps over and around the target when several enemies besiege it.
	/// </summary>
	public class AroundFlewover : TargetActionBase
	{
		public AroundFlewover(Em4100Think think)
			: base(Em4100.Action.ActionNo.AroundFlewover)
		{
			this.evaluation.addEvaluator(new HasTarget());
			this.evaluation.addEvaluator(new IsBesieging());
		}

		public override bool precondition()
		{
			return myActionController.battleCondition.aroundJumpIntervalTimer <= 0.0f;
		}
	}

	/// <summary>
	/// 回避: dodges once the target has aimed at it for the directive's aiming time, unless the
	/// dodge is still cooling down.
	/// </summary>
	public class Dodge : TargetActionBase
	{
		public Dodge(Em4100Think think)
			: base(Em4100.Action.ActionNo.Dodge)
		{
			this.evaluation.addEvaluator(new HasTarget());
			this.evaluation.addEvaluator(new AimedAtMeEvaluator());
			this.evaluation.addEvaluator(new HasDodgeInterval { IsInverse = true });
		}
	}
}
