/*
 * Boolean conditions for the Em4100 think tree, each read from state held on the owner's
 * components. ConditionBase looks up the status, think and action-controller components once in
 * setup. Every subclass overrides condition to read one or a few flags, timers or thresholds from
 * those components, mostly from the action controller's battleCondition. Goals combine these
 * conditions, often with IsInverse, so a timer written elsewhere, such as attackIntervalTimer,
 * switches its matching condition on while it stays above zero.
 */
using System;
using app.AI; // ThinkState
using app.AI.CommonEvaluator;

namespace app.Em4100.Evaluator
{
  	public class ConditionBase : app.AI.CommonEvaluator.ConditionBase
  	{
    	/// <summary>
    	/// Null until setup runs; subclasses that read these without a check rely on setup having
    	/// found the components on the same GameObject.
    	/// </summary>
    	protected Em4100Status myStatus { get; private set; } = null;
    	protected Em4100Think myThink { get; private set; } = null;
    	protected Em4100ActionController myActionController { get; private set; } = null;

    	public override void setup()
    	{
      		base.setup();

      		myStatus           = this.Context.GameObject.getComponent<Em4100Status>();
      		myThink            = this.Context.GameObject.getComponent<Em4100Think>();
      		myActionController = this.Context.GameObject.getComponent<Em4100ActionController>();
    	}
  	}

	// 出現タイプが指定されているか
	public class IsAppearSpecified : ConditionBase
	{
		protected override bool condition()
		{
			// Returns false rather than throwing when the controller or its battle condition is
			// missing.
			if (myActionController == null || myActionController.battleCondition == null)
			{
				return false;
			}

			return myActionController.battleCondition.appearType != ThinkAppearSet.Type.Default;
		}
	}

	// Grappleが成功したか
	public class IsSucceededAttackToGrapple : ConditionBase
	{
		protected override bool condition()
		{
			return myActionController.battleCondition.isSucceededAttackToGrapple;
		}
	}

	// 怒りフラグの確認
	public class IsAnger : ConditionBase
	{
		protected override bool condition()
		{
			// Any tension level other than Normal counts, so every raised level reads as angry.
			return myActionController.battleCondition.tensionLevel != MoldedActionController.Tension.Normal;
		}
	}
	
	// Attack系同士のインターバルがあるか
	public class IsAttackInterval : ConditionBase
	{
		protected override bool condition()
		{
			// Goals that set this timer in terminateOwn use this condition inverted, so a new
			// attack stays blocked until the timer is no longer above zero; at exactly 0.0 it
			// reads false.
			return myActionController.battleCondition.attackIntervalTimer > 0.0f;
		}
	}

	// 壁が近くにあるか
	public class IsFoundSideWall : ConditionBase
	{
		protected override bool condition()
		{
			// Counts a ceiling or back wall as well as either side wall, so any one of the four
			// flags makes this true.
			return myActionController.battleCondition.isFoundRightWall || myActionController.battleCondition.isFoundLeftWall || myActionController.battleCondition.isFoundUpperCeil || myActionController.battleCondition.isFoundBackWall;
		}
	}
	// 壁が近くにあるか
	public class IsFoundFrontWall : ConditionBase
	{
		protected override bool condition()
		{
			return myActionController.battleCondition.isFoundFrontWall;
		}
	}
	// 前方に長い壁があるか
	public class IsFoundFrontLongWall : ConditionBase
	{
		protected override bool condition()
		{
			return myActionController.battleCondition.isFoundFrontLongWall;
		}
	}

	// 天井があるか
	public class IsFoundUpperCeil : ConditionBase
	{
		protected override bool condition()
		{
			return myActionController.battleCondition.isFoundUpperCeil;
		}
	}

	// 囲まれているか
	public class IsBesieging : ConditionBase
	{
		protected override bool condition()
		{
			return myStatus.isBesieging;
		}
	}

	// 過去に一定の攻撃をしたか
	public class SpecifiedLastAction : ConditionBase
	{
		protected System.Collections.Generic.List<int> actionNoList { get; set; }

		public SpecifiedLastAction(int actionNo)
		{
			// Wraps a single action ID in the list form so condition has one path for both
			// constructors.
			actionNoList = new System.Collections.Generic.List<int>();
			actionNoList.Clear();
			actionNoList.Add(actionNo);
		}

		public SpecifiedLastAction(System.Collections.Generic.List<int> actionNo)
		{
			// Copies the caller's list, so later changes to that list do not alter this condition;
			// a null list throws here.
			actionNoList = new System.Collections.Generic.List<int>(actionNo);
		}

		protected override bool condition()
		{
			// Each missing link in the chain yields false, so having no previous action counts as
			// no match.
			if (myActionController == null)
			{
				return false;
			}

			if (myActionController.myCommandActionController == null)
			{
				return false;
			}

			if (myActionController.myCommandActionController.lastAction == null)
			{
				return false;
			}

			// Example: built with {5, 11} and a last action ID of 11 gives true; an ID of 9 gives
			// false.
			return actionNoList.Contains(myActionController.myCommandActionController.lastAction.ID);
		}
	}

	// 狙っている時間を足して判断に使う
	public class AimedAtMeEvaluator : ConditionBase
	{
		protected override bool condition()
		{
			// Example: aimingTime 1.5 and aimedTimer 1.6 gives true; the comparison is inclusive,
			// so equal values also pass.
			return this.myThink.battleDirective.dodge.aimingTime <= this.myStatus.aimedTimer;
		}
	}

	// 回避のインターバルがあるか
	public class HasDodgeInterval : ConditionBase
	{
		protected override bool condition()
		{
			return this.myActionController.battleCondition.dodgeInterval > 0.0f;
		}
	}
	
	// 視線が通っているか
	public class IsFoundSightToTarget : ConditionBase
	{
		protected override bool condition()
		{
			return this.myActionController.battleCondition.isFoundSightToTarget;
		}
	}
	// 追走中に近くの足場を見つけたか
	public class IsFoundClimbPoint : ConditionBase
	{
		protected override bool condition()
		{
			return this.myActionController.battleCondition.isFoundClimbPoint;
		}
	}
}
