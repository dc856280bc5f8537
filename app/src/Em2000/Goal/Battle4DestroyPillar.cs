/*
 * Attack goal that runs the Chapter1Battle4DestroyObject action. Its evaluators are fixed in the
 * constructor instead of being added later by a setup call.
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
    public class Battle4DestroyPillar : Battle4AttackBase
	{
        public Battle4DestroyPillar(AITarget aiTarget) {
            // Five evaluators: near a pillar, on the target's front side with angle 180, not
            // attacking, target in front with angle 180, and target within a range of 3.
            evaluation.addEvaluator(new Evaluator.IsNearPillar());
            evaluation.addEvaluator(new IsOnTargetFrontSide(180));
            evaluation.addEvaluator(new ConditionEvaluator(() => {
                return !MyStatus.IsAttack;
            }));
            evaluation.addEvaluator(new Front(aiTarget, 180f));
            evaluation.addEvaluator(new InRange(aiTarget, 3f, false));
        }

        protected override void doSetup()
        {
            base.doSetup();
            ActionCode = new ActionCode((int)ActionNo.Chapter1Battle4DestroyObject);
        }
	} // class
} // namespace
