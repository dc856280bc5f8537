/*
 * Plays one chosen action on demand through the AI goal system. request stores the code, target
 * and loop flag in a WorkingMemory shared with the goals, and each update runs the GoalUpdater.
 * Its single basic goal activates when a play request is pending, clears the flag and queues a
 * DebugActionTarget sub-goal built from the memory.
 */
using System;
using via;
using via.attribute;
using app;
using app.AI;

namespace app
{
    [BrowsableAttribute(false)]
    [UpdateOrder(-80)]
    public class DebugActionPlayer : app.AI.Agent
    {
        private WorkingMemory Memory = new WorkingMemory();
        private GoalUpdater GoalUpdater = new GoalUpdater();

        public void request( ActionCode code, GameObject target, bool isLoop = false )
        {
            Memory.isPlayRequest = true;
            Memory.isLoop        = isLoop;
            Memory.code          = code;
            Memory.target        = target;
        }

        protected override void doAwake()
        {
            base.doAwake();

            GoalUpdater.setup( this, Memory );
            GoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            GoalUpdater.addBasicGoal( new DebugActionPlay() );
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            GoalUpdater.update();
        }

        public class WorkingMemory
        {
            public bool isPlayRequest
            {
                get;
                set;
            }

            public bool isLoop
            {
                get;
                set;
            }

            public GameObject target
            {
                get;
                set;
            }

            public ActionCode code
            {
                get;
                set;
            }
        }

        public class DebugActionPlay : AIGoal<DebugActionPlayer,WorkingMemory>
        {
            public override bool precondition()
            {
                return Memory.isPlayRequest;
            }

            protected override void activateOwn()
            {
                base.activateOwn();

                // Clearing the flag here lets processOwn treat any later request as new and send a
                // fail event while this goal is running.
                Memory.isPlayRequest = false;

                SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting() { selectMode = GoalArbitrator.Mode.Step, selectCycle = GoalArbitrator.Cycle.Permitted };

                DebugActionTarget target = new DebugActionTarget() { ActionCode = Memory.code, Target = Memory.target , Loop = Memory.isLoop};
                SubGoalUpdater.addBasicGoal( target );
            }

            protected override bool processOwn()
            {
                if ( Memory.isPlayRequest )
                {
                    sendFailEvent();
                }

                return true;
            }
        }

        public class DebugActionTarget : app.AI.CommonGoal.ActionTargetWithStick
        {
            public bool Loop { get; set; }

            /// <summary>
            /// Overridden to do nothing; in loop mode, execute issues the request directly with the
            /// target and stick value.
            /// </summary>
            protected override void requestCommandAction()
            {
                return;
            }

            protected override bool execute()
            {
                if ( Loop )
                {
                    // Re-requests the action on every execute call. Together with checkActionEnd
                    // never ending in loop mode, this keeps the action repeating.
                    Context.commandAction.requestCommandAction( ActionCode, Target, StickValue );
                }
                return base.execute();
            }

            protected override bool checkActionEnd()
            {
                if ( Loop )
                {
                    // A looping goal never reports the action as ended, so it keeps running until
                    // something else stops it.
                    return false;
                }
                return base.checkActionEnd();
            }
        }
    }
}
