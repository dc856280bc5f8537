/*
 * Passes while the movement controller reports no ground found.
 */
namespace app.Em5400.Evaluator {
    public class IsNotFindGround : Em5400ConditionBase {
        protected override bool condition() {
            return !MyAction.movementController.IsFoundGround;
        }
    }

}
