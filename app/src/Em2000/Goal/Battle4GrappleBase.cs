/*
 * Shared base for the Battle4 grapple goals. ActionID is (ActionNo)(-1) unless a subclass
 * overrides it, and termination runs the base cleanup before calling setHandicapTimer.
 */
using via;
using via.attribute;
using app;
using app.AI;
using app.AI.CommonEvaluator;
using app.Collision;
using static app.Weapon;
using app.Em2000;
using app.Em2000.Action;
using app.Em2000.Evaluator;

namespace app.Em2000.Goal
{
    public class Battle4GrappleBase : GrappleBase {
        protected override ActionNo ActionID { get { return (ActionNo)(-1); } }

        protected override void terminateOwn() {
            base.terminateOwn();

            setHandicapTimer();
        }

	} // class
} // namespace
