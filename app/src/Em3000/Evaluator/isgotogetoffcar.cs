/*
 * Four conditions read from the action controller. Two compare GetOffCarStatus with GotoGetOffCar
 * and CanGetOffCar, one tests whether the car's enemy entry point has room, and one forwards
 * isSpaceProvoke.
 */
using via;

namespace app.Em3000.Evaluator
{
	public class IsGotoGetOffCar : ConditionBase
	{
		protected override bool condition()
		{
			if(MyAction.GetOffCarStatus == Goal.Chapter3Battle1Final.GetOffCarStatus.GotoGetOffCar)
			{
				return true;
			}

			return false;
		}
	}

	public class IsCanGetOffCar : ConditionBase
	{
		protected override bool condition()
		{
			if(MyAction.GetOffCarStatus == Goal.Chapter3Battle1Final.GetOffCarStatus.CanGetOffCar)
			{
				return true;
			}

			return false;
		}
	}

	public class IsSpaceGetOffCar : ConditionBase
	{
		protected override bool condition()
		{
			// Without a car or an entry point there is nothing to measure, so the condition
			// reports no room.
			if(MyAction.CarObj == null)
			{
				return false;
			}
			if(MyAction.CarEnemyGetIntoPos == null)
			{
				return false;
			}

			var enemyGetIntoPos = MyAction.CarEnemyGetIntoPos.Transform.Position;
			var radius = 0.5f;
			// The direction runs from the entry point toward the car with height removed, so the
			// search pushes along the inverse, away from the car.
			var direction = MyAction.CarObj.Transform.Position - enemyGetIntoPos;
			direction.y = 0.0f;
			MathEx.normalize(direction);
			var invDirection = direction * -1.0f;
			var margin = direction * 0.1f;

			// The search starts at the entry point with a 0.5 radius. Any returned position other
			// than the entry point counts as blocked, so the condition fails.
			var safePos = app.Collision.Space.findSafePosition(enemyGetIntoPos, radius, invDirection, margin);
			if(enemyGetIntoPos != safePos)
			{
				return false;
			}

			return true;
		}
	}
	public class IsSpaceProvoke : ConditionBase
	{
		protected override bool condition()
		{
			return MyAction.isSpaceProvoke();
		}
	}
}
