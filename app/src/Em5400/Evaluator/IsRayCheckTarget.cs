/*
 * Fails without a target; otherwise passes when the action controller's target ray check reports a
 * clear line.
 */
namespace app.Em5400.Evaluator {
    public class IsRayCheckTarget : Em5400ConditionBase {
        protected override bool condition() {
            if (MyThink.Target == null) {
                return (false);
            }

            return (MyAction.IsTargetRayCast);
        }
    }

}
