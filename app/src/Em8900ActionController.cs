/*
 * Em8900 action controller. Awake registers its command actions, finds the TimeLineKicker and
 * Timeline in children and starts the kicker. Each update sets the timeline play speed from the
 * status's IsMove: 1.5 while moving, 0.2 otherwise. Damage and dead requests are ignored.
 */
using System;
using via;
using via.attribute;
using via.timeline;
using app;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em8900/")]
    public class Em8900ActionController : EnemyActionController
    {
        protected override void doAwake()
        {
            base.doAwake();
            MyCommandActionContainer.add<Em8900.Action.Dead>();
            MyCommandActionContainer.add<Em8900.Action.Idle>();
            MyCommandActionContainer.add<Em8900.Action.Idle_L>();
            MyCommandActionContainer.add<Em8900.Action.Idle_R>();
            MyCommandActionContainer.add<Em8900.Action.Idle_Offense>();
            MyCommandActionContainer.add<Em8900.Action.MoveForward>();
            MyCommandActionContainer.add<Em8900.Action.MoveForward_L>();
            MyCommandActionContainer.add<Em8900.Action.MoveForward_R>();
            MyCommandActionContainer.add<Em8900.Action.Recover>();

            MyStatus = GameObject.getComponent<Em8900Status>();
            TimelineKicker = Util.getComponentInChildren<TimeLineKicker>(this.GameObject);
            Timeline = Util.getComponentInChildren<Timeline>(this.GameObject);
            // Dereferenced without a null check, so a child TimeLineKicker is required at awake,
            // unlike the guarded calls below.
            TimelineKicker.requestKick();
        }

        protected override void doUpdate()
        {
            base.doUpdate();
            // Runs every update, so play speed follows IsMove on the same frame with no easing.
            checkUpdateTimelineKicker();
        }

        public void startTimelineKicker()
        {
            if (TimelineKicker != null)
            {
                TimelineKicker.requestKick();
            }
        }

        public void checkUpdateTimelineKicker()
        {
            if (TimelineKicker != null)
            {
                // Only the kicker is null-checked here; Timeline is dereferenced as well.
                if (MyStatus.IsMove == true)
                {
                    Timeline.PlaySpeed = 1.5f;
                }
                else
                {
                    Timeline.PlaySpeed = 0.2f;
                }
            }
        }

        public void endTimelineKicker()
        {
            if (TimelineKicker != null)
            {
                TimelineKicker.requestStop();
            }
        }

        protected override void requestDamageAction(ResistResultSet resultSet)
        {            
        }

        protected override void requestDeadAction()
        {
        }

        Em8900Status MyStatus;
        TimeLineKicker TimelineKicker;
        private Timeline Timeline;
    }
}
