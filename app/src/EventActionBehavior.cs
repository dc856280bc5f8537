/*
 * Base for components that carry out one EventActionTask at a time and may play an external motion
 * while doing so. The task drives each component through startTask, updateTask, lateUpdateTask and
 * endTask, each of which calls a virtual hook that subclasses override, while listeners are
 * informed through events. isActionEnd is the completion flag. A subclass ends itself through
 * endTaskByOwn, which ends at once or, while a motion plays, clears the motion and waits until the
 * motion callbacks report its end.
 */
using System;
using via;

namespace app
{
    public abstract class EventActionBehavior : DoomsBehavior
    {
        protected MotionManager MotionManager;

        /// <summary>
        /// Set and cleared by the motion callbacks; endTaskByOwn reads it to decide whether ending
        /// must wait.
        /// </summary>
        private bool isMotionPlay;
        /// <summary>
        /// Pending end request; only startTask resets it, and endEventMotionCore turns it into
        /// isActionEnd.
        /// </summary>
        private bool isReserveActionEnd;

        private MotionManager.TaskSetting MotionTask = new MotionManager.TaskSetting();
        private object LockObj = new object();

        /// <summary>
        /// Events start with empty handlers so they can be raised without null checks.
        /// </summary>
        public event Action<EventActionTask> StartTaskHandler = (task) => { };
        public event Action<EventActionTask> EndTaskHandler = (task) => { };
        public event Action<EventActionTask, MotionManager.TaskChangeArg> StartEventMotionHandler = (task, arg) => { };
        public event Action<EventActionTask, MotionManager.TaskChangeArg> EndEventMotionHandler = (task, arg) => { };
        public event Action<EventActionTask, int> NotifyHandler = (task, num) => { };

        public virtual bool isSetuped
        {
            get { return this.isStarted; }
        }

        /// <summary>
        /// True from doAwake until startTask, and true again once the action has ended.
        /// </summary>
        public bool isActionEnd { get; private set; }

        public virtual bool isEventActive
        {
            get { return !this.isActionEnd; }
        }

        protected EventActionTask currentTask { get; private set; }

        public via.GameObject ownerObj
        {
            get
            {
                if (this.currentTask != null)
                {
                    return this.currentTask.ownerObj;
                }
                return null;
            }
        }

        protected via.Behavior ownerBhv
        {
            get
            {
                if (this.currentTask != null)
                {
                    return this.currentTask.ownerBehavior;
                }
                return null;
            }
        }

        protected EventActionBehavior()
        {
        }

        public void startTask(EventActionTask task)
        {
            // Flags are reset before the handlers and the hook run, so they observe an active,
            // unended action.
            this.currentTask = task;
            this.isActionEnd = false;
            this.isReserveActionEnd = false;
            this.StartTaskHandler(task);
            this.startEventActionTask();
        }

        public void updateTask(EventActionTask task)
        {
            this.updateEventActionTask();
        }

        public void lateUpdateTask(EventActionTask task)
        {
            this.lateUpdateEventActionTask();
        }

        public void endTask(EventActionTask task)
        {
            this.EndTaskHandler(task);
            this.endEventActionTask();
            // currentTask is cleared last so the handlers and the hook can still read ownerObj and
            // ownerBhv.
            this.currentTask = null;
        }

        public virtual void endForceTask()
        {
            this.endTaskByOwn();
        }

        public bool notifyDamage()
        {
            return this.receiveDamage();
        }

        protected override void doAwake()
        {
            base.doAwake();
            this.MotionManager = this.GameObject.getComponent<MotionManager>();
            this.isActionEnd = true;
        }

        protected void endTaskByOwn()
        {
            // The lock serializes end requests; while a motion plays, the end is deferred until
            // endEventMotionCore runs.
            lock (this.LockObj)
            {
                //--モーション再生中なら、モーション終了を待って終了
                if (this.isMotionPlay)
                {
                    this.isReserveActionEnd = true;
                    this.MotionManager.clearExternalTask();
                }
                else
                {
                    this.isActionEnd = true;
                }
            }
        }

        protected void startMotionTask()
        {
            // The shared TaskSetting is cleared before the callbacks are subscribed, then the
            // subclass configures it before it is handed to MotionManager.
            this.MotionTask.clear();
            this.MotionTask.TaskStarted += this.startEventMotionCore;
            this.MotionTask.NextTaskSetuped += this.endEventMotionCore;
            this.setupMotionTaskCore(this.MotionTask);
            this.MotionManager.setExternalTask(this.MotionTask);
        }

        protected void endMotionTask()
        {
            this.MotionManager.clearExternalTask();
        }

        protected virtual void setupMotionTaskCore(MotionManager.TaskSetting task)
        {
        }

        protected virtual void startEventActionTask()
        {
        }

        protected virtual void updateEventActionTask()
        {
        }

        protected virtual void lateUpdateEventActionTask()
        {
        }

        protected virtual void endEventActionTask()
        {
        }

        protected virtual void startEventMotionTask(MotionManager.TaskChangeArg arg)
        {
        }

        protected virtual void endEventMotionTask(MotionManager.TaskChangeArg arg)
        {
        }

        protected void notify(int num)
        {
            this.NotifyHandler(this.currentTask, num);
        }

        protected virtual bool receiveDamage()
        {
            return false;
        }

        private void startEventMotionCore(MotionManager.TaskChangeArg arg)
        {
            this.isMotionPlay = true;
            this.StartEventMotionHandler(this.currentTask, arg);
            this.startEventMotionTask(arg);
        }

        /// <summary>
        /// Runs when the next motion task is set up, which counts as the end of this motion; a
        /// reserved end becomes final only here.
        /// </summary>
        private void endEventMotionCore(MotionManager.TaskChangeArg arg)
        {
            this.isMotionPlay = false;
            this.EndEventMotionHandler(this.currentTask, arg);
            this.endEventMotionTask(arg);
            if (this.isReserveActionEnd)
            {
                this.isActionEnd = true;
            }
        }
    }
}
