/*
 * Abstract AI thinking component that runs a root goal updater and a set of helper tasks on its
 * game object. Awake caches sibling components and creates the sense target and navigation
 * helpers. Start adds the wander helper and lets subclasses build goals before the root goal and
 * its order interrupts are wired up. Each frame it decides from the registered think-off owners
 * whether goals and tasks are suspended, then runs the task pre-pass, the root goals and the task
 * post-pass in that order. Enable, disable, restart and destroy start or stop the goals and tasks
 * together.
 */
using System;
using System.Collections.Generic;
using app.AI.CommonGoal;
using app.Command;
using via;
using via.attribute;
using via.navigation;

namespace app.AI
{
    [UpdateOrder(-40)]
    public abstract class ThinkBase : Agent, IDrawDebugText
    {
        [DataMember]
        private AINavigationHelper.DebugParam NavigationDebug = new AINavigationHelper.DebugParam();

        [DataMember]
        private AIWanderHelper.DebugParam WanderDebug = new AIWanderHelper.DebugParam();

        [DataMember]
        private bool IsDebugDraw;

        /// <summary>
        /// Goal updater filled by subclasses. RootGoal runs it as the sub goal updater of the
        /// single basic goal.
        /// </summary>
        protected GoalUpdater GoalUpdater = new GoalUpdater();

        protected GoalPool GoalPool = new GoalPool();

        /// <summary>
        /// Top level updater whose basic goal is RootGoal and whose interrupt goals are the order
        /// goals added in setupGoals.
        /// </summary>
        private GoalUpdater RootGoalUpdater = new GoalUpdater();

        private AIThinkOrder ThinkOrder = new AIThinkOrder();

        private AIThinkState ThinkState = new AIThinkState();

        private AIThinkActionOrder ThinkActionOrder = new AIThinkActionOrder();

        private AISenseTarget SenseTarget;

        private AINavigationHelper NavigationHelper;

        private AIVolumeSpaceNavigationHelper VolumeSpaceNavigationHelper;

        private AIWanderHelper WanderHelper;

        private AITaskUpdater TaskUpdater = new AITaskUpdater();

        /// <summary>
        /// True while at least one owner asks for thinking to stop; updateThinkOff recomputes it
        /// every frame.
        /// </summary>
        protected bool IsThinkOff;

        /// <summary>
        /// Objects currently asking for thinking to stop. offThinkReq adds each owner once and
        /// onThinkReq removes it.
        /// </summary>
        private List<object> ThinkOffOwners = new List<object>();

        private CommandUpdater Commander;

        private LookAtController LookAtController;

        [DataMember]
        private NavigationPathQueryInfoData WanderStartNavigationPathQueryInfoData;

        /// <summary>
        /// Set only when the serialized filter data yields a filter group; otherwise it stays null.
        /// </summary>
        protected PathQueryInfo WanderStartPathQueryInfo;

        public AIThinkOrder thinkOrder
        {
            get
            {
                return ThinkOrder;
            }
        }

        public AIThinkState thinkState
        {
            get
            {
                return ThinkState;
            }
        }

        public AIThinkActionOrder thinkActionOrder
        {
            get
            {
                return ThinkActionOrder;
            }
        }

        public AISenseTarget senseTarget
        {
            get
            {
                return SenseTarget;
            }
        }

        public AINavigationHelper navigation
        {
            get
            {
                return NavigationHelper;
            }
        }

        public AIVolumeSpaceNavigationHelper volumeSpaceNavigation
        {
            get
            {
                return VolumeSpaceNavigationHelper;
            }
        }

        public AIWanderHelper wander
        {
            get
            {
                return WanderHelper;
            }
        }

        public LookAtController lookAt
        {
            get
            {
                return LookAtController;
            }
        }

        public via.GameObject MyGameObject
        {
            get
            {
                return GameObject;
            }
        }

        public bool isThinkOff
        {
            get
            {
                return IsThinkOff;
            }
            private set
            {
                // onThinkOff fires only on the change from thinking to not thinking, not on every
                // frame that stays off.
                if (IsThinkOff != value)
                {
                    IsThinkOff = value;
                    if (IsThinkOff)
                    {
                        onThinkOff();
                    }
                }
            }
        }

        public virtual void restart()
        {
            // First terminates goals and clears orders, state and tasks, then starts the tasks and
            // root goals afresh.
            clear();
            TaskUpdater.restart();
            RootGoalUpdater.activate();
        }

        public void onThinkReq(object owner)
        {
            // Removing an owner that never asked does nothing. Thinking resumes only when the list
            // is empty.
            ThinkOffOwners.Remove(owner);
        }

        public void offThinkReq(object owner)
        {
            // The check keeps each owner listed once, so a single onThinkReq call releases it.
            if (!ThinkOffOwners.Contains(owner))
            {
                ThinkOffOwners.Add(owner);
            }
        }

        public virtual MoveToTarget getMoveToGoal(uint type = 0u)
        {
            // The default ignores type and returns a new MoveToTarget; subclasses may override it.
            return new MoveToTarget();
        }

        protected override void doAwake()
        {
            base.doAwake();
            Commander = base.GameObject.getComponent<CommandUpdater>();
            LookAtController = base.GameObject.getComponent<LookAtController>();
            RootGoalUpdater.setup(this, null, GoalPool);
            ThinkActionOrder.setup(base.GameObject);
            SenseTarget = new AISenseTarget(base.GameObject);
            NavigationHelper = new AINavigationHelper(this);
            TaskUpdater.addTask(NavigationHelper);
            // The volume space helper exists only when the object has a NavigationVolumeSpace, so
            // volumeSpaceNavigation may be null.
            if (base.GameObject.getComponent<NavigationVolumeSpace>() != null)
            {
                VolumeSpaceNavigationHelper = new AIVolumeSpaceNavigationHelper(this);
                TaskUpdater.addTask(VolumeSpaceNavigationHelper);
            }
        }

        protected override void doStart()
        {
            base.doStart();
            // WanderHelper is created before setupWanderNavigationFilter, which writes its start
            // path query.
            WanderHelper = new AIWanderHelper(this);
            TaskUpdater.addTask(WanderHelper);
            // createGoals runs before setupGoals, so subclass goals exist before the root goals
            // are wired.
            createGoals();
            setupGoals();
            setupWanderNavigationFilter();
        }

        protected override void doUpdate()
        {
            base.doUpdate();
        }

        protected override void doUpdateNextStart()
        {
            base.doUpdateNextStart();
            // The thinking pass runs here, not in doUpdate.
            updateInternal();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            clear();
            TaskUpdater.cleanup();
        }

        protected override void doOnEnable()
        {
            base.doOnEnable();
            // Restarts tasks and root goals the same way restart does, but without first clearing
            // orders and state.
            TaskUpdater.restart();
            RootGoalUpdater.activate();
        }

        protected override void doOnDisable()
        {
            base.doOnDisable();
            // Disabling stops goals and clears tasks; orders and think state are kept until clear
            // runs.
            RootGoalUpdater.terminate();
            TaskUpdater.clear();
        }

        protected virtual void clear()
        {
            RootGoalUpdater.terminate();
            thinkOrder.clearOrder();
            thinkActionOrder.clearOrder();
            thinkState.clearState();
            TaskUpdater.clear();
        }

        protected virtual void createGoals()
        {
        }

        protected virtual void setupGoals()
        {
            // FirstScore mode is set for both basic and interrupt selection. The three order goals
            // are added as interrupt goals alongside the single basic RootGoal.
            RootGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            RootGoalUpdater.addBasicGoal(new RootGoal(GoalUpdater));
            RootGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            RootGoalUpdater.addInterruptGoal(new OrderWait());
            RootGoalUpdater.addInterruptGoal(new OrderAction());
            RootGoalUpdater.addInterruptGoal(new OrderGoto());
        }

        private void setupWanderNavigationFilter()
        {
            // Each missing piece of the serialized data returns early and leaves
            // WanderStartPathQueryInfo unset.
            if (WanderStartNavigationPathQueryInfoData == null)
            {
                return;
            }

            if (WanderStartNavigationPathQueryInfoData.FilterSetHandle == null)
            {
                return;
            }

            FilterSet filterSet = WanderStartNavigationPathQueryInfoData.FilterSetHandle.FilterSet;
            if (filterSet == null)
            {
                return;
            }

            int filterGroup = navigation.addFilterSet(filterSet);
            // A negative group from addFilterSet means no filter group was assigned, so the cast
            // to uint below only ever sees 0 or above.
            if (0 > filterGroup)
            {
                return;
            }

            PathQueryInfo pathQueryInfo = new PathQueryInfo();
            pathQueryInfo.FilterGroup = (uint)filterGroup;
            pathQueryInfo.FilterTarget = WanderStartNavigationPathQueryInfoData.FilterTarget;
            pathQueryInfo.InterruptDist = WanderStartNavigationPathQueryInfoData.InterruptDistance;
            WanderStartPathQueryInfo = pathQueryInfo;
            WanderHelper.startPathQueryInfo = WanderStartPathQueryInfo;
        }

        protected virtual void updateBefore()
        {
            TaskUpdater.updateBefore();
        }

        protected virtual void updateAfter()
        {
            TaskUpdater.updateAfter();
        }

        protected virtual void onThinkOff()
        {
            if (commandAction != null)
            {
                commandAction.restart();
            }
        }

        private void updateInternal()
        {
            updateThinkOff();
            updateBefore();
            RootGoalUpdater.update();
            updateAfter();
        }

        private void updateThinkOff()
        {
            if (Commander != null)
            {
                // An externally updated commander withdraws its think-off request. Otherwise the
                // commander asks for thinking to stop.
                if (Commander.isUpdatedByExternal())
                {
                    onThinkReq(Commander);
                }
                else
                {
                    offThinkReq(Commander);
                }
            }

            // Suspend or resume is applied on every frame, not only when the state changes.
            isThinkOff = ThinkOffOwners.Count > 0;
            if (isThinkOff)
            {
                RootGoalUpdater.suspend();
                TaskUpdater.suspend();
            }
            else
            {
                RootGoalUpdater.resume();
                TaskUpdater.resume();
            }
        }

        /// <summary>
        /// Basic goal that runs the subclass GoalUpdater as its sub goals, with IsClearSubGoal
        /// turned off. processOwn always returns false.
        /// </summary>
        public class RootGoal : AIGoal<ThinkBase>
        {
            public RootGoal(GoalUpdater goalUpdater)
            {
                SubGoalUpdater = goalUpdater;
                IsClearSubGoal = false;
            }

            protected override void activateOwn()
            {
                base.activateOwn();
            }

            protected override bool processOwn()
            {
                return false;
            }
        }
    }
}
