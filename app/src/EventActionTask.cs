/*
 * Each task ties an owner behavior to an EventActionBehavior on a target object, and relays that
 * behavior's setup, start and end notifications to subscribers. Obtain a task from one of the
 * create overloads, then call activate to subscribe to the target behavior's events. Each callback
 * first checks that the notification concerns this task, then fires its own event. On the end
 * notification the task records success or failure and calls terminate to unsubscribe itself.
 */
namespace app {
    public class EventActionTask {
        public string name { get; private set; }
        public via.GameObject ownerObj { get; private set; }
        public via.Behavior ownerBehavior { get; private set; }
        /// <summary>
        /// Only stored and exposed here; no code in this class compares or orders tasks by it.
        /// </summary>
        public EventActionTask.PriorityType priority { get; private set; }
        public via.GameObject targetObj { get; private set; }
        public EventActionController targetController { get; private set; }
        public EventActionBehavior targetBehavior { get; private set; }
        public object eventParam { get; private set; }
        /// <summary>
        /// Goes true after the setup handlers have run, so those handlers still see false.
        /// </summary>
        public bool isSetuped { get; private set; }
        /// <summary>
        /// isSuccessEnd and isFailEnd are each set at most once per end notification. Only one of
        /// them is set per notification, but nothing here resets either flag.
        /// </summary>
        public bool isSuccessEnd { get; private set; }
        public bool isFailEnd { get; private set; }
        private System.Action<via.GameObject> setupHandler;

        /// <summary>
        /// Add and remove update the delegate without a lock. Each pass reads the current chain and
        /// builds a combined copy. CompareExchange stores that copy only if the field still holds
        /// the chain that was read; otherwise the loop retries with the newer chain. This keeps
        /// concurrent subscriptions from overwriting one another.
        /// </summary>
        public event System.Action<via.GameObject> SetupHandler{
            add{
                System.Action<via.GameObject> action = this.setupHandler;
                System.Action<via.GameObject> action2;
                do {
                    action2 = action;
                    System.Action<via.GameObject> newHandler = (System.Action<via.GameObject>)System.Delegate.Combine(action2, value);
                    action = System.Threading.Interlocked.CompareExchange<System.Action<via.GameObject>>(ref this.setupHandler, newHandler, action2);
                }
                while(action != action2);
            }
            // The same retry loop as add, using Delegate.Remove, so a concurrent add or remove is
            // never lost.
            remove{
                System.Action<via.GameObject> action = this.setupHandler;
                System.Action<via.GameObject> action2;
                do {
                    action2 = action;
                    System.Action<via.GameObject> newHandler = (System.Action<via.GameObject>)System.Delegate.Remove(action2, value);
                    action = System.Threading.Interlocked.CompareExchange<System.Action<via.GameObject>>(ref this.setupHandler, newHandler, action2);
                }
                while(action != action2);
            }
        }
        private System.Action<via.GameObject, app.MotionManager.TaskChangeArg> startHandler;

        /// <summary>
        /// Same lock-free pattern as SetupHandler, for the start notification with its motion
        /// argument.
        /// </summary>
        public event System.Action<via.GameObject, app.MotionManager.TaskChangeArg> StartHandler{
            add{
                System.Action<via.GameObject, app.MotionManager.TaskChangeArg> action = this.startHandler;
                System.Action<via.GameObject, app.MotionManager.TaskChangeArg> action2;
                do {
                    action2 = action;
                    System.Action<via.GameObject, app.MotionManager.TaskChangeArg> newHandler = (System.Action<via.GameObject, app.MotionManager.TaskChangeArg>)System.Delegate.Combine(action2, value);
                    action = System.Threading.Interlocked.CompareExchange<System.Action<via.GameObject, app.MotionManager.TaskChangeArg>>(ref this.startHandler, newHandler, action2);
                }
                while(action != action2);
            }
            remove{
                System.Action<via.GameObject, app.MotionManager.TaskChangeArg> action = this.startHandler;
                System.Action<via.GameObject, app.MotionManager.TaskChangeArg> action2;
                do {
                    action2 = action;
                    System.Action<via.GameObject, app.MotionManager.TaskChangeArg> newHandler = (System.Action<via.GameObject, app.MotionManager.TaskChangeArg>)System.Delegate.Remove(action2, value);
                    action = System.Threading.Interlocked.CompareExchange<System.Action<via.GameObject, app.MotionManager.TaskChangeArg>>(ref this.startHandler, newHandler, action2);
                }
                while(action != action2);
            }
        }
        private System.Action<via.GameObject, bool> endHandler;

        /// <summary>
        /// Same lock-free pattern; the bool passed to handlers is true only when the end result was
        /// 0.
        /// </summary>
        public event System.Action<via.GameObject, bool> EndHandler{
            add{
                System.Action<via.GameObject, bool> action = this.endHandler;
                System.Action<via.GameObject, bool> action2;
                do {
                    action2 = action;
                    System.Action<via.GameObject, bool> newHandler = (System.Action<via.GameObject, bool>)System.Delegate.Combine(action2, value);
                    action = System.Threading.Interlocked.CompareExchange<System.Action<via.GameObject, bool>>(ref this.endHandler, newHandler, action2);
                }
                while(action != action2);
            }
            remove{
                System.Action<via.GameObject, bool> action = this.endHandler;
                System.Action<via.GameObject, bool> action2;
                do {
                    action2 = action;
                    System.Action<via.GameObject, bool> newHandler = (System.Action<via.GameObject, bool>)System.Delegate.Remove(action2, value);
                    action = System.Threading.Interlocked.CompareExchange<System.Action<via.GameObject, bool>>(ref this.endHandler, newHandler, action2);
                }
                while(action != action2);
            }
        }

        /// <summary>
        /// targetController can still be null right after create, so a task may fail this check
        /// until activate has created the controller.
        /// </summary>
        public bool isValid() {
            return this.ownerObj != null && this.ownerBehavior != null && this.targetObj != null && this.targetController != null && this.targetBehavior != null;
        }

        /// <summary>
        /// Requires targetObj and targetBehavior to be non-null, since both are dereferenced
        /// without checks. Both onEnded overloads are subscribed, so either the EndTaskHandler or
        /// the NotifyHandler path can finish the task.
        /// </summary>
        public void activate() {
            if(this.targetController == null){
                this.targetController = this.targetObj.createComponent<app.EventActionController>();
            }
            this.targetBehavior.StartTaskHandler += new System.Action<app.EventActionTask>(this.onSetuped);
            this.targetBehavior.EndTaskHandler += new System.Action<app.EventActionTask>(this.onEnded);
            this.targetBehavior.StartEventMotionHandler += new System.Action<app.EventActionTask, app.MotionManager.TaskChangeArg>(this.onStarted);
            this.targetBehavior.NotifyHandler += new System.Action<app.EventActionTask, int>(this.onEnded);
        }

        /// <summary>
        /// Removal builds new delegates from the same instance methods. Delegates with the same
        /// target and method compare equal, so these match the ones added in activate. Once
        /// unsubscribed, later notifications no longer reach this task.
        /// </summary>
        public void terminate() {
            if(this.targetBehavior != null){
                this.targetBehavior.StartTaskHandler -= new System.Action<app.EventActionTask>(this.onSetuped);
                this.targetBehavior.EndTaskHandler -= new System.Action<app.EventActionTask>(this.onEnded);
                this.targetBehavior.StartEventMotionHandler -= new System.Action<app.EventActionTask, app.MotionManager.TaskChangeArg>(this.onStarted);
                this.targetBehavior.NotifyHandler -= new System.Action<app.EventActionTask, int>(this.onEnded);
            }
        }

        /// <summary>
        /// Returns null when ownerBhv or target is null. The behavior is looked up by
        /// targetBhvType; if none is found, a component of that type is created on the target. The
        /// as cast leaves targetBehavior null if the type is not an EventActionBehavior.
        /// </summary>
        public static app.EventActionTask create(string name, app.EventActionTask.PriorityType prio, via.Behavior ownerBhv, via.GameObject target, System.Type targetBhvType, object param) {
            if(ownerBhv == null || target == null){
                return null;
            }
            var task = new app.EventActionTask{
                name = name,
                ownerObj = ownerBhv.GameObject,
                ownerBehavior = ownerBhv,
                priority = prio,
                targetObj = target,
                targetController = target.getComponent<app.EventActionController>(),
                targetBehavior = target.getSameComponent(targetBhvType) as app.EventActionBehavior,
                eventParam = param
            };
            if(task.targetBehavior == null){
                task.targetBehavior = target.createComponent(targetBhvType) as app.EventActionBehavior;
            }
            return task;
        }

        /// <summary>
        /// Unlike the other overload, this never creates components. The target object is taken
        /// from targetBhv, and the controller may remain null until activate.
        /// </summary>
        public static app.EventActionTask create(string name, app.EventActionTask.PriorityType prio, via.Behavior ownerBhv, app.EventActionBehavior targetBhv, object param) {
            if(ownerBhv == null || targetBhv == null){
                return null;
            }
            var task = new app.EventActionTask{
                name = name,
                ownerObj = ownerBhv.GameObject,
                ownerBehavior = ownerBhv,
                priority = prio,
                targetObj = targetBhv.GameObject,
                targetController = targetBhv.GameObject.getComponent<app.EventActionController>(),
                targetBehavior = targetBhv,
                eventParam = param
            };
            return task;
        }

        /// <summary>
        /// The target behavior's events carry the task they concern, so a behavior serving several
        /// tasks reaches every subscriber. The identity check makes each task react only to its own
        /// notifications.
        /// </summary>
        private void onSetuped(app.EventActionTask task) {
            if(this != task){
                return;
            }
            // Handlers are called synchronously, before isSetuped is set.
            if(this.setupHandler != null){
                this.setupHandler(task.targetObj);
            }
            this.isSetuped = true;
        }

        private void onStarted(app.EventActionTask task, app.MotionManager.TaskChangeArg arg) {
            if(this != task){
                return;
            }
            // The start notification changes no state here; it only forwards the motion argument
            // with the target object.
            if(this.startHandler != null){
                this.startHandler(task.targetObj, arg);
            }
        }

        private void onEnded(app.EventActionTask task, int result) {
            if(this != task){
                return;
            }
            // Only 0 means success. For example, result 1 gives isSuccess false and sets isFailEnd.
            bool isSuccess = result == 0;
            // End handlers run before the flags are set and before unsubscribing, so inside a
            // handler both isSuccessEnd and isFailEnd still read false for this end.
            if(this.endHandler != null){
                this.endHandler(task.targetObj, isSuccess);
            }
            if(isSuccess){
                this.isSuccessEnd = true;
            }else{
                this.isFailEnd = true;
            }
            // Unsubscribing here makes the end a one-shot: a later NotifyHandler or EndTaskHandler
            // call will not reach this task again.
            this.terminate();
        }

        /// <summary>
        /// The EndTaskHandler path carries no result code, so it is treated as result 0, a
        /// successful end.
        /// </summary>
        private void onEnded(app.EventActionTask task) {
            this.onEnded(task, 0);
        }
        /// <summary>
        /// Values 0 to 4. The class stores the chosen value but does not interpret it.
        /// </summary>
        public enum PriorityType : int {
            None = 0,
            InteractEventLow = 1,
            Grapple = 2,
            InteractEventHigh = 3,
            Ingame = 4
        }
    }
}
