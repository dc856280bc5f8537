/*
 * Runs a GameEventTask through Setup, Interp, Play and then Stop, advancing at most one stage per
 * process call. Once every task is set up, each controller starts interpolation. When all
 * controllers report that interpolation has ended, they start their event motions, and Play waits
 * for every task to end. Any failed task during Setup or Interp force-ends all controllers and
 * terminates the group. The handlers fire at each transition and are reset to no-ops on terminate,
 * so subscribers must attach again for each activation.
 */
using System;

using via;

namespace app {

	public class GameEventTask : EventTask {

		/// <summary>
		/// Yields only the tasks whose target is a GameEventActionController; other targets are
		/// skipped.
		/// </summary>
		public System.Collections.Generic.IEnumerable<GameEventActionController> Controllers {
			get {
				foreach(EventActionTask task in EventActionTaskList) {
					GameEventActionController controller = task.targetBehavior as GameEventActionController;
					if(controller == null) {
						continue;
					}
					yield return controller;
				}
			}
		}

		public event System.Action StartInterpHandler = () => { };
		public event System.Action StartMotionHandler = () => { };
		public event System.Action EndAllHandler = () => { };
		public event System.Action EndAllFailedHandler = () => { };

		private ProcessType Process;
		private enum ProcessType {
			Stop,
			Setup,
			Interp,
			Play,
		}

		public bool isInterp {
			get { return Process == ProcessType.Interp; }
		}

		public bool isPlay {
			get { return Process == ProcessType.Play; }
		}

		protected override void doActivate() {
			Process = ProcessType.Setup;
		}
		protected override bool doProcess() {

			switch(Process) {

				case ProcessType.Setup:
				if(interruptionCheck() == true) {
					return false;
				}

				if(isSetupedAll() == true) {
					foreach(GameEventActionController controller in Controllers) {
						controller.startInterp();
					}
					StartInterpHandler();
					Process = ProcessType.Interp;
				}
				break;

				case ProcessType.Interp:
				if(interruptionCheck() == true) {
					return false;
				}

				if(isInterpEndAll() == true) {
					foreach(GameEventActionController controller in Controllers) {
						controller.startEventMotion();
					}
					StartMotionHandler();
					Process = ProcessType.Play;
				}
				break;

				case ProcessType.Play:
				// Failed tasks also count as ended, so when all of them fail, one call fires
				// EndAllFailedHandler, then EndAllHandler, and terminates.
				if(isFailedAll() == true) {
					EndAllFailedHandler();
				}
				if(isEndAll() == true) {
					EndAllHandler();
					terminate();
					Process = ProcessType.Stop;
				}

				break;
			}

			// An interruption returns false directly, after terminate has already set Process to
			// Stop.
			return (Process != ProcessType.Stop);
		}

		protected override void doTerminate() {
			StartMotionHandler = () => { };
			StartInterpHandler = () => { };
			EndAllHandler = () => { };
			EndAllFailedHandler = () => { };
			Process = ProcessType.Stop;
		}

		public bool isInterpEndAll() {
			foreach(var task in EventActionTaskList) {
				var controller = task.targetBehavior as GameEventActionController;
				// Targets that are not GameEventActionController never hold back the move to Play.
				if(controller != null && controller.isInterpEnd() == false) {
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Used only in Setup and Interp, so a failure during Play is left to the end-of-play
		/// checks.
		/// </summary>
		private bool interruptionCheck() {
			if(isFailedAny() == true) {
				foreach(var controller in Controllers) {
					if(controller == null) {
						continue;
					}
					controller.endForceTask();
				}
				terminate();
				return true;
			}
			return false;
		}
	}

}
