/*
 * Supplies the true/false conditions that this enemy's goals use as evaluators, such as the
 * IsSuspending and HasReturnPoint pair that gates Return. The shared base caches the status, think
 * and action controller components in setup. Each subclass's condition() then reads one flag,
 * timer or distance from them, mostly from the action controller's battleCondition. These fields
 * are only assigned in setup, so setup must run before condition(), and most subclasses use them
 * without a null check.
 */
using System;

namespace app.Em4200.Evaluator
{
	public class ConditionBase : app.AI.CommonEvaluator.ConditionBase
	{
		protected Em4200Status myStatus { get; private set; }
		protected Em4200Think myThink { get; private set; }
		protected Em4200ActionController myActionController { get; private set; }

		public override void setup()
		{
			base.setup();
			// The three components are looked up once per setup, not on every condition() call.
			myStatus = Context.GameObject.getComponent<Em4200Status>();
			myThink = Context.GameObject.getComponent<Em4200Think>();
			myActionController = Context.GameObject.getComponent<Em4200ActionController>();
		}
	}

	public class IsAppearSpecified : ConditionBase
	{
		protected override bool condition()
		{
			return myActionController.battleCondition.appearType != ThinkAppearSet.Type.Default;
		}
	}

	public class IsSuspending : ConditionBase
	{
		protected override bool condition()
		{
			return myStatus.isSuspending;
		}
	}

	public class HasReturnPoint : ConditionBase
	{
		protected override bool condition()
		{
			return myActionController.battleCondition.targetPoint != null;
		}
	}

	public class IsSucceededAttackToGrapple : ConditionBase
	{
		protected override bool condition()
		{
			return myActionController.battleCondition.isSucceededAttackToGrapple;
		}
	}

	public class IsAttackInterval : ConditionBase
	{
		protected override bool condition()
		{
			// True only while the timer is strictly positive, so a timer at exactly 0 already
			// counts as outside the interval; the grapple and rush checks below follow the same
			// rule.
			return myActionController.battleCondition.attackIntervalTimer > 0f;
		}
	}

	public class IsGrappleInterval : ConditionBase
	{
		protected override bool condition()
		{
			return myActionController.battleCondition.grappleIntervalTimer > 0f;
		}
	}

	public class IsRushInterval : ConditionBase
	{
		protected override bool condition()
		{
			return myActionController.battleCondition.rushIntervalTimer > 0f;
		}
	}
	
	public class LostArm : ConditionBase
	{
		bool isBoth { get; set; }
		public LostArm( bool isboth )
		{
			isBoth = isboth;
		}
		/// <summary>
		/// isBoth is fixed at construction: true requires both sides to be lost, while false uses
		/// the status's own isLostArm flag instead of combining the left and right flags here;
		/// LostLeg works the same way.
		/// </summary>
		protected override bool condition()
		{
			if( isBoth )
			{
				return myStatus.isLostLeftArm && myStatus.isLostRightArm;
			}
			else
			{
				return myStatus.isLostArm;
			}
		}
	}

	public class LostLeg : ConditionBase
	{
		bool isBoth { get; set; }
		public LostLeg( bool isboth )
		{
			isBoth = isboth;
		}
		protected override bool condition()
		{
			if( isBoth )
			{
				return myStatus.isLostLeftLeg && myStatus.isLostRightLeg;
			}
			else
			{
				return myStatus.isLostLeg;
			}
		}
	}

	public class IsFoundSightToTarget : ConditionBase
	{
		protected override bool condition()
		{
			return myActionController.battleCondition.isFoundSightToTarget;
		}
	}

	public class IsTargetDowning : ConditionBase
	{
		protected override bool condition()
		{
			// Each missing link in the think, target and target status chain yields false instead
			// of an exception.
			if( myThink == null ) return false;
			if( myThink.Target == null ) return false;
			if( myThink.targetStatus == null ) return false;

			return myThink.targetStatus.isCrouch ||
					myThink.targetStatus.isSupine ||
					myThink.targetStatus.isProne ||
					myThink.targetStatus.IsDamage;
		}
	}

	public class CanBreathOcculude : ConditionBase
	{
		protected override bool condition()
		{
			if( myThink == null ) return false;
			if( myThink.Target == null ) return false;
			bool flag_near = false;
			// Compares squared XZ distance with 4 squared (16), which avoids a square root and
			// ignores height: a target 3 units off horizontally and 10 above gives 9 <= 16, so it
			// counts as near.
			if( MathEx.distanceXZSq( myThink.Target.Transform.Position, Context.GameObject.Transform.Position ) <= MathEx.sq( 4f ) )
			{
				flag_near = true;
			}
			// Nearness only counts when sight to the target was found; without sight the result is
			// false at any distance.
			if( myActionController.battleCondition.isFoundSightToTarget )
			{
				return flag_near;
			}
			return false;
		}
	}

	public class CanBreathForceOcculude : ConditionBase
	{
		protected override bool condition()
		{
			if( myActionController.battleCondition.isFoundSightToTarget )
			{
				return true;
			}
			return false;
		}
	}

	public class FoundDropPoint : ConditionBase
	{
		protected override bool condition()
		{
			if( myActionController.battleCondition.targetActionPoint == null )
			{
				return false;
			}

			return myActionController.battleCondition.targetActionPoint.type == Em4200ActionPoint.Type.DropPoint;
		}
	}

	public class IsAnger : ConditionBase
	{
		protected override bool condition()
		{
			return myStatus.isAnger;
		}
	}

	public class MountStay : ConditionBase
	{
		protected override bool condition()
		{
			// Uses >=, so with a stayTime of 2 a timer at exactly 2.0 already passes; this
			// subclass needs myThink and its battleDirective to be non-null.
			return myActionController.battleCondition.mountRangeStayTimer >= myThink.battleDirective.mountTry.stayTime;
		}
	}
}
