/*
 * Finishing grapple goal for Chapter1Battle4Finish. Its precondition refuses only while the status
 * is damaged or dead and does not call base.precondition, and processOwn never returns true.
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
    public class Battle4Finish : Battle4GrappleBase {
        public override bool precondition() {
            if (MyStatus.IsDamage || MyStatus.IsDead) {
                return false;
            }
            return true;
        }
        protected override ActionNo ActionID { get { return ActionNo.Chapter1Battle4Finish; } }

        protected override bool processOwn() {
            return false;
        }
    } // class
} // namespace
