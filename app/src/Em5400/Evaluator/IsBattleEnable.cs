/*
 * Passes while the cached status reports IsBattle.
 */
namespace app.Em5400.Evaluator {
    public class IsBattleEnable : Em5400ConditionBase {
        protected override bool condition() {
            return this.MyStatus.IsBattle;
        }
    }

}
