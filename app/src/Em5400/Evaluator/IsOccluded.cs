/*
 * Passes while the cached status flags this character as occluded.
 */
namespace app.Em5400.Evaluator {
    public class IsOccluded : Em5400ConditionBase {
        protected override bool condition() {
            return this.MyStatus.isOccluded;
        }
    }

}
