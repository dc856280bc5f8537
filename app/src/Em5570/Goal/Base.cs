/*
 * Defines the AI goals that Em5570Think runs, and Base gives them all the same setup, which caches
 * the character status and command requester once per goal. Attack and Dead become eligible from
 * status flags, and each queues a single action through SubGoalUpdater as a basic goal. Appear
 * becomes eligible when Em5570Order.onAppear has stored a non-None appear type in the think
 * context. When it is activated, it uses up that type by resetting it to None.
 */
using app.AI;
using app.AI.CommonGoal;
using via;
using app.Command;

namespace app.Em5570.Goal
{
    using Action = app.AI.CommonGoal.Action;
    using Act = app.Em5570.Action.ActionNo;
    public abstract class Base : AIGoal<Em5570Think>
    {
        protected GameObject Target;
        protected IEm5570Status MyStatus;
        protected CommandRequester MyCommandRequester;

        protected override void doSetup()
        {
            base.doSetup();
            // Status and requester are resolved from the context's game object here, so
            // preconditions that read MyStatus depend on doSetup having run first.
            MyStatus = Util.getCharacterStatus<IEm5570Status>(Context.GameObject);
            MyCommandRequester = Context.GameObject.getComponent<CommandRequester>();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
        }

        protected bool hasTarget()
        {
            return Context.Target != null;
        }

        protected bool isChangeTarget()
        {
            // This is a reference comparison between the goal's stored Target and the context's
            // current one. It is true whenever they differ, including when only one of them is
            // null.
            return Target != Context.Target;
        }
    }
    public class Normal : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
        }

        protected override bool processOwn()
        {
            return true;
        }

    }
    public class Attack : Base
    {
        public override bool precondition()
        {
            return MyStatus.IsAttackHit;
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            var action = new Action();
            action.ActionCode = new ActionCode((uint)Act.Attack);
            // The attack action reports back to this goal through sendSuccessEvent once it
            // succeeds.
            action.SuccessHandler += () => { sendSuccessEvent(); };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override bool processOwn()
        {
            return false;
        }
    }

    public class Dead : Base
    {
        public override bool precondition()
        {
            return MyStatus.IsDead;
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            var swfAction = new ActionWithStick()
            {
                ActionCode = new ActionCode((uint)Act.Dead),
            };
            SubGoalUpdater.addBasicGoal(swfAction);
        }

        protected override bool processOwn()
        {
            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

        }


    }

    public class Appear : Base
    {
        public override bool precondition()
        {
            return Context.currentAppearType != Em5570Order.Appear.Type.None;
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // Clears the flag that Em5570Order.onAppear raises for Born appearances, so each Born
            // appearance is consumed once.
            MyStatus.IsAppearSet = false;

            int type = getAppearType();
            var action = new Action()
            {
                ActionCode = new ActionCode((uint)Act.Appear, type),
            };

            // Resetting to None after the type has been read makes precondition false from then
            // on, so the same appearance does not trigger this goal again.
            Context.currentAppearType = Em5570Order.Appear.Type.None;

            SubGoalUpdater.addBasicGoal(action);
        }

        protected override bool processOwn()
        {
            return true;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

        }

        int getAppearType()
        {
            switch (Context.currentAppearType)
            {
                case Em5570Order.Appear.Type.Born:
                    return (int)Em5570.Action.Appear.Type.Born;
                case Em5570Order.Appear.Type.Gather:
                    return (int)Em5570.Action.Appear.Type.Gather;
                // Only None reaches this case, and precondition excludes None; it falls back to
                // the Born action type.
                default:
                    return (int)Em5570.Action.Appear.Type.Born;
            }

        }

    }
}
