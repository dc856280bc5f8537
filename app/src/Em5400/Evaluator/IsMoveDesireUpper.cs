/*
 * Passes once the move-desire rate reaches the think's MenaceRate.
 */
namespace app.Em5400.Evaluator {
    public class IsMoveDesireUpper : Em5400ConditionBase {
        protected override bool condition() {
            return MyThink.moveDesire.Rate >= MyThink.MenaceRate;
        }
    }

}
