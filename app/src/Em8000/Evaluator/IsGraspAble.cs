/*
 * Passes only when grasping is allowed, a grasp target exists, and the scissors weapon holds a
 * sensed corpsebag frozen. Any missing object fails the check.
 */
namespace app.Em8000.Evaluator
{
	public class IsGraspAble : ConditionBase
	{
		protected override bool condition()
		{
			if (MyAction.Em8000ActionStatus == null) return false;
			if (MyAction.Em8000ActionStatus.IsGraspAble == false) return false;

			if (MyAction.WpScissors == null) return false;
			if (MyAction.Em8000ActionStatus.GraspTarget == null) return false;
			if (MyAction.WpScissors.SensedCorpsebag == null) return false;
			if (MyAction.WpScissors.IsFreezeSensedCorpsebag == false) return false;

			return true;
		}
	}
}
