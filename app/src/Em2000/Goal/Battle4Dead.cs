/*
 * Dead-state goal: activation sets the default facial to NoDefault after the base work, and
 * processOwn returns false on every call, never true.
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
    public class Battle4Dead : Base {
        protected override void activateOwn() {
            base.activateOwn();

            Context.setDefaultFacial(Em2000Think.FacialBasicID.NoDefault);
        }

        protected override bool processOwn() {
            return false;
        }
    } // class
} // namespace
