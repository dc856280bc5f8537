/*
 * Drives head and eye tracking by registering three look-at goals and exposing setters that other
 * components call. setLookAtTargetEyeOnly writes into the Em3000WorkingMemory built by
 * createMemory, and the TargetLookAtEyeOnly goal reads that same memory each time it is processed,
 * pushing the resolved joint position into LookAt and toggling IsEyeOnly. Clearing sets the stored
 * target to null, so the goal's precondition fails and its process step turns IsEyeOnly off. The
 * joint info methods hand their work straight to LookAt.
 */
using System;
using System.Collections.Generic;

namespace app.Em3000
{
    public class Em3000LookAtController : LookAtController
    {
        /// <summary>
        /// Looked up on the same GameObject in doAwake; null until then.
        /// </summary>
        Em3000ActionController ActionController;

        /// <summary>
        /// Adds the eye-only request to the base memory, so the setters and the TargetLookAtEyeOnly
        /// goal share one Param instance.
        /// </summary>
        public class Em3000WorkingMemory : LookAtController.WorkingMemory
        {
            public TargetLookAtEyeOnly.Param TargetEyeOnlyParam = new TargetLookAtEyeOnly.Param();
        }
        protected override void doAwake()
        {
            base.doAwake();
            ActionController = this.GameObject.getComponent<Em3000ActionController>();
        }

        protected override void createGoal()
        {
            // Goals are added in this order: full look-at, eye-only, then position. The arbitrator
            // uses FirstScore and is set to the EveryFrame cycle.
            this.LookAtUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
            this.LookAtUpdater.basicGoalSelectCycle = AI.GoalArbitrator.Cycle.EveryFrame;

            this.LookAtUpdater.addBasicGoal(new TargetLookAt());
            this.LookAtUpdater.addBasicGoal(new TargetLookAtEyeOnly());
            this.LookAtUpdater.addBasicGoal(new LookAtPosition());

        }

        protected override WorkingMemory createMemory()
        {
            return new Em3000WorkingMemory();
        }

        public class LookAtBase : AI.AIGoal<Em3000LookAtController, Em3000WorkingMemory>
        {
        }

        public void setLookAtTargetEyeOnly(
            via.GameObject target,
            uint jointHash)
        {
            // The as-cast relies on the memory being the Em3000WorkingMemory built by
            // createMemory; any other type gives null, and the next line then throws.
            var memory = this.LookAtMemory as Em3000WorkingMemory;
            memory.TargetEyeOnlyParam.IsSet = true;
            memory.TargetEyeOnlyParam.Target = target;
            memory.TargetEyeOnlyParam.TargetJointHash = jointHash;

        }

        public void clearTargetEyeOnly()
        {
            // Passing null leaves IsSet true but empties Target, so
            // TargetLookAtEyeOnly.precondition returns false and processOwn takes its else branch.
            setLookAtTargetEyeOnly(null,0);
        }

        public class TargetLookAtEyeOnly : LookAtBase
        {
            public class Param
            {
                public bool IsSet = false;
                public via.GameObject Target = null;
                public uint TargetJointHash = 0;
            }
            TinyTimer activateTimer = new TinyTimer();

            public override bool precondition()
            {
                // Needs both the flag and a non-null target, so a request made with a null target
                // never activates the goal.
                if (this.Memory.TargetEyeOnlyParam.IsSet
                    && this.Memory.TargetEyeOnlyParam.Target != null)
                {
                    return true;
                }
                return false;
            }

            protected override void activateOwn()
            {
                base.activateOwn();
                // The timer restarts on each activation, so every new eye-only request waits on a
                // 0.5 timer before the position is applied.
                this.activateTimer.set(0.5f, false, TinyTimer.Mode.Up);
            }
            protected override bool processOwn()
            {
                // While the timer has not reported done, or once the target is null, the else
                // branch keeps IsEyeOnly false.
                if (this.Memory.TargetEyeOnlyParam.Target != null
                    && this.activateTimer.checkUpdate())
                {
                    var pos = this.Context.getLookAtPosition(
                        this.Memory.TargetEyeOnlyParam.Target,
                        this.Memory.TargetEyeOnlyParam.TargetJointHash);


                    this.Context.LookAt.setTargetPosition(pos);
                    this.Context.LookAt.IsEyeOnly = true;
                }
                else
                {
                    this.Context.LookAt.IsEyeOnly = false;
                }
                // Returns the negation of IsSet, so the result stays false for as long as a
                // request is stored.
                return (!this.Memory.TargetEyeOnlyParam.IsSet);
            }

            protected override void terminateOwn()
            {
                base.terminateOwn();
                // Eye-only mode is switched off on termination, whichever branch ran last.
                this.Context.LookAt.IsEyeOnly = false;

            }

        }

        public void setLookAtJointInfo(List<LookAt.JointInfo> jointInfoList)
        {
            // Entries are applied one at a time in list order; a null list throws before any entry
            // is set.
            jointInfoList.ForEach((info) =>
            {
                this.LookAt.setJointInfo(info);
            });
        }

        public void resetLookAtJointInfo()
        {
            this.LookAt.resetJointInfoTbl();
        }
        


    }
}
