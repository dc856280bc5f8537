/*
 * Holds at most one EventActionTask and drives its target behaviour. requestTask checks priority,
 * ends any running task and starts the new one with a fresh ID. update ends the task once its
 * behaviour reports isActionEnd and otherwise forwards the frame, and lateUpdate forwards as well.
 * Ending clears ActiveTask before calling endTask and raising TaskEnded, so handlers see an idle
 * controller and may request another task.
 */
using System;

namespace app
{
    /// <summary>
    /// Runs the EventActionTasks requested on its GameObject, one at a time. A task of the same or a
    /// higher priority replaces the running one; a lower one is refused (see EventTask.activate).
    /// </summary>
    [via.attribute.UpdateOrder(UpdateOrderGroup.EventActionController)]
    public class EventActionController : DoomsBehavior
    {
        /// <summary>
        /// (ended task, task that follows it or null when the chain ends)
        /// </summary>
        public event Action<EventActionTask, EventActionTask> TaskEnded = (current, next) => { };

        private EventActionTask ActiveTask;
        /// <summary>
        /// Counts up from 1 with each accepted request, so a caller can tell one request from a
        /// later one even when the same task object is reused.
        /// </summary>
        private int ActiveTaskID;
        private int LastTaskID;

        public bool isActive
        {
            get { return this.ActiveTask != null; }
        }

        public int? activeTaskID
        {
            get { return this.ActiveTask != null ? this.ActiveTaskID : null; }
        }

        public via.GameObject activeOwnerObj
        {
            get { return this.ActiveTask != null ? this.ActiveTask.ownerObj : null; }
        }

        public via.Behavior activeOwnerBhv
        {
            get { return this.ActiveTask != null ? this.ActiveTask.ownerBehavior : null; }
        }

        public EventActionBehavior activeTargetBhv
        {
            get { return this.ActiveTask != null ? this.ActiveTask.targetBehavior : null; }
        }

        public T getActiveTargetBhv<T>() where T : class
        {
            return this.activeTargetBhv as T;
        }

        public bool isPermitTask(EventActionTask task)
        {
            return this.ActiveTask == null || task.priority >= this.ActiveTask.priority;
        }

        public void requestTask(EventActionTask task)
        {
            if (this.isPermitTask(task) == false) {
                return;
            }
            if (this.ActiveTask != null) {
                // The incoming task is passed as next so TaskEnded handlers know the chain goes
                // on. It becomes the active task only after they return.
                this.endActiveTask(task);
            }
            this.ActiveTask = task;
            this.ActiveTaskID = ++this.LastTaskID;
            task.targetBehavior.startTask(task);
        }

        public void endForceActiveTask()
        {
            if (this.ActiveTask != null) {
                // Only tells the behaviour to stop. The task is cleared later, by update, once the
                // behaviour reports isActionEnd.
                this.ActiveTask.targetBehavior.endForceTask();
            }
        }

        /// <summary>
        /// True when the running task's behaviour takes the damage itself.
        /// </summary>
        public bool notifyDamage()
        {
            return this.ActiveTask != null && this.ActiveTask.targetBehavior.notifyDamage();
        }

        public override void update()
        {
            if (this.ActiveTask == null) {
                return;
            }
            if (this.ActiveTask.targetBehavior.isActionEnd) {
                // A task found ended gets no updateTask call on that frame.
                this.endActiveTask(null);
                return;
            }
            this.ActiveTask.targetBehavior.updateTask(this.ActiveTask);
        }

        public override void lateUpdate()
        {
            if (this.ActiveTask != null) {
                this.ActiveTask.targetBehavior.lateUpdateTask(this.ActiveTask);
            }
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            if (this.ActiveTask != null) {
                this.endActiveTask(null);
            }
        }

        private void endActiveTask(EventActionTask next)
        {
            EventActionTask task = this.ActiveTask;
            // Cleared first, so a request made from endTask or from a TaskEnded handler sees no
            // running task.
            this.ActiveTask = null;
            task.targetBehavior.endTask(task);
            this.TaskEnded(task, next);
        }
    }
}
