/*
 * Groups several EventActionTasks so they start all together or not at all. setupTask replaces the
 * current tasks and activates each one. activate then checks every task before requesting any of
 * them from its target controller, and afterwards calls doActivate. process delegates to
 * doProcess, and the aggregate queries let subclasses judge the whole group. terminate ends and
 * clears every task.
 */
using System.Collections.Generic;

namespace app {
	public class EventTask {

		public bool isValid() {
			if(EventActionTaskList != null && EventActionTaskList.Count > 0) {
				return true;
			}

			return false;
		}

		public void setupTask(params EventActionTask[] tasks) {
			// Terminating first ends any previous tasks and resets subclass state before the new
			// tasks are added.
			terminate();
			EventActionTaskList.AddRange(tasks);
			EventActionTaskList.ForEach(delegate (EventActionTask task) {
				task.activate();
			});
		}


		public bool activate() {

			if(isValid() == false) {
				return false;
			}

			// The lock is static, so check-then-request runs for only one group at a time across
			// all instances.
			lock(LockObj) {
				//拒絶がいるかのチェック
				foreach(var task in EventActionTaskList) {
					// One null, invalid or refused task rejects the whole group before any task is
					// requested.
					if(task == null || task.isValid() == false) {
						return false;
					}
					if(task.targetController.isPermitTask(task) == false) {
						return false;
					}
				}

				//すべて登録
				EventActionTaskList.ForEach(task => task.targetController.requestTask(task));
				doActivate();
				return true;
			}
		}

		public bool process() {
			return doProcess();
		}

		public void terminate() {
			EventActionTaskList.ForEach((task) => {
				task.terminate();
			});
			EventActionTaskList.Clear();
			doTerminate();
		}

		public bool isSetupedAll() {
			foreach(var task in EventActionTaskList) {
				if(task.isSetuped == false) {
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// A task counts as ended on either success or failure; an empty list counts as all ended.
		/// </summary>
		public bool isEndAll() {

			foreach(var task in EventActionTaskList) {
				if(task.isSuccessEnd == false && task.isFailEnd == false) {
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Returns true on an empty list, while isFailedAny returns false on one.
		/// </summary>
		public bool isFailedAll() {
			foreach(var task in EventActionTaskList) {
				if(task.isFailEnd == false) {
					return false;
				}
			}

			return true;
		}

		public bool isFailedAny() {
			foreach(var task in EventActionTaskList) {
				if(task.isFailEnd == true) {
					return true;
				}
			}

			return false;
		}


		protected virtual void doActivate() { }
		/// <summary>
		/// The base version returns false, so a plain EventTask reports that it has finished on the
		/// first process call.
		/// </summary>
		protected virtual bool doProcess() { return false; }
		protected virtual void doTerminate() { }

		//===================================
		protected List<EventActionTask> EventActionTaskList = new List<EventActionTask>();

		private static object LockObj = new object();
	}

}
