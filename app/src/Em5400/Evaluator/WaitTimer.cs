/*
 * Counts a TinyTimer up toward the constructor's seconds and passes on the evaluation where
 * checkUpdate, given the stored reset flag each time, reports completion.
 */
using app.Em5400.Evaluator;

namespace app.Em5400.Evaluator {
    public class WaitTimer : Em5400ConditionBase {

        private TinyTimer Timer = new TinyTimer();
        private bool Reset;

        public WaitTimer(float sec, bool reset = false) {

            this.Timer.set(sec, false, TinyTimer.Mode.Up);
            this.Reset = reset;
        }

        protected override bool condition() {

            if (this.Timer.checkUpdate(this.Reset)) {
                return (true);
            }
            return (false);
        }
    }

}
