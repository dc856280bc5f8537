/*
 * Adapts the shared look-at controller to this enemy. doAwake also fetches its status, and
 * createMemory supplies a memory with an extra eye-only request. createGoal does not call the
 * base, so only TargetLookAt and TargetLookAtEyeOnly are registered, and each one's activation
 * handler flips LookAt.IsEyeOnly. Callers drive the eye-only goal through setLookAtTargetEyeOnly
 * and clearTargetEyeOnly, which write straight into that memory. isForbidden returns false, so the
 * base update never takes its early return and the goals run every frame whatever the forbid flags
 * say.
 */
using System;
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

namespace app.Em2000
{
    public class Em2000LookAtController : LookAtController {
        IEm2000Status Status;

        protected override void doAwake() {
            base.doAwake();
            Status = Util.getCharacterStatus<IEm2000Status>(GameObject);
        }

        protected override void createGoal() {
            // 利用可能な視線目標
            LookAtUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
            LookAtUpdater.basicGoalSelectCycle = AI.GoalArbitrator.Cycle.EveryFrame;
            var g = new TargetLookAt();
            // Each handler sets IsEyeOnly as its goal activates, so the LookAt component's mode
            // follows whichever of the two goals activated last.
            g.ActivateHandler += () => {LookAt.IsEyeOnly = false;};
            LookAtUpdater.addBasicGoal(g);
            var g2 = new TargetLookAtEyeOnly();
            g2.ActivateHandler += () => {LookAt.IsEyeOnly = true;};
            LookAtUpdater.addBasicGoal(g2);
        }

        protected override WorkingMemory createMemory() {
            return new Em2000WorkingMemory();
        }

        protected override bool isForbidden() {
            return false;
        }

        public void setLookAtTargetEyeOnly(GameObject target, uint jointHash) {
            // Relies on createMemory having built an Em2000WorkingMemory; the as cast yields null
            // otherwise and the next line throws.
            Em2000WorkingMemory m = LookAtMemory as Em2000WorkingMemory;
            m.TargetEyeOnlyParam.IsSet = true;
            m.TargetEyeOnlyParam.Target = target;
            m.TargetEyeOnlyParam.TargetJointHash = jointHash;
        }

        public void clearTargetEyeOnly() {
            Em2000WorkingMemory m = LookAtMemory as Em2000WorkingMemory;
            m.TargetEyeOnlyParam.IsSet = false;
            m.TargetEyeOnlyParam.Target = null;
            m.TargetEyeOnlyParam.TargetJointHash = 0;
        }

        public class Em2000WorkingMemory : WorkingMemory {
            public TargetLookAtEyeOnly.Param TargetEyeOnlyParam = new TargetLookAtEyeOnly.Param();
        }

        public class LookAtBase : AI.AIGoal<Em2000LookAtController, Em2000WorkingMemory> {
        }

        public class TargetLookAtEyeOnly : LookAtBase {
            public class Param {
                public bool IsSet = false;
                public GameObject Target;
                public uint TargetJointHash;
            }

            public override bool precondition() {
                // This request is not consumed on activation the way applyParamIfSet consumes the
                // base params; IsSet stays true until clearTargetEyeOnly resets it.
                if (Memory.TargetEyeOnlyParam.IsSet && Memory.TargetEyeOnlyParam.Target != null) {
                    return true;
                }
                return false;
            }

            private TinyTimer activateTimer = new TinyTimer();

            protected override bool processOwn() {
                updateLookAtEyeOnly();
                // Returns true only after clearTargetEyeOnly has reset IsSet; until then the eye
                // target is refreshed on every call.
                return !Memory.TargetEyeOnlyParam.IsSet;
            }

            protected override void terminateOwn() {
                base.terminateOwn();
                // Clears the LookAt target so the eye-only gaze does not linger after this goal
                // stops.
                Context.LookAt.clearTarget();
            }

            private void updateLookAtEyeOnly() {
                if (Memory.TargetEyeOnlyParam.Target != null) {
                    var pos = Context.getLookAtPosition(Memory.TargetEyeOnlyParam.Target, Memory.TargetEyeOnlyParam.TargetJointHash);

                    Context.LookAt.setTargetPosition(pos);
                } else {
                    Context.LookAt.clearTarget();
                }
            }
        }
    }
}
