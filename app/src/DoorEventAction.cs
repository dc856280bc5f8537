/*
 * Builds and runs a door interaction. requestDoorAction finds the child DoorEventSetting whose
 * object name matches the action and turns each of its event actions into an EventActionTask. The
 * tasks are activated together as one GameEventTask, and update then drives that task each frame
 * until it reports it has stopped. create attaches the component to a controller's GameObject and
 * stores the controller. Tasks aimed at that same object are given the stored controller directly.
 * The settings are gathered from children once, at awake.
 */
using via;

namespace app {
	[via.attribute.UpdateOrderAttribute(20)]
	public class DoorEventAction : DoomsBehavior {

		/// <summary>
		/// Attaches a new instance to the controller's own GameObject, so the check targetObj ==
		/// base.GameObject later picks out tasks meant for that controller.
		/// </summary>
		public static DoorEventAction create(DoorEventActionController doorEventActionController) {
			DoorEventAction doorEventAction = doorEventActionController.GameObject.createComponent<DoorEventAction>();
			doorEventAction.DoorEventActionController = doorEventActionController;
			return doorEventAction;
		}

		private DoorEventActionController DoorEventActionController;

		//===========================================================

		public bool requestDoorAction(via.GameObject doorObj, string actionName, bool isThinkOff = false) {

			if(Process != ProcessType.Stop) {
				return false;
			}

			if(doorObj == null) {
				return false;
			}

			DoorPush door = doorObj.getComponent<DoorPush>();
			if(door == null) {
				return false;
			}


			// The first setting whose GameObject name equals actionName wins; with no match the
			// request fails.
			DoorEventSetting eventSetting = EventSettings.Find((DoorEventSetting comp) => comp.GameObject.Name == actionName);
			if(eventSetting == null) {
				return false;
			}


			var taskList = new System.Collections.Generic.List<EventActionTask>();

			foreach(GameEventAction eventAction in eventSetting.eventActions) {

				via.GameObject targetObj = eventAction.setupTargetObj;

				// When an action has no set-up target but is declared for a door prop, it falls
				// back to a child of the door that has a MotionManager; if none exists, the action
				// is skipped.
				if(targetObj == null && eventAction.TargetID.group == Group.Prop && eventAction.TargetID.categoryName == PropCategory.Door.ToString()) {

					via.GameObject doorMotionObj = Util.findChild(doorObj, (via.GameObject go) => go.getComponent<MotionManager>() != null);
					if(doorMotionObj != null) {
						targetObj = doorMotionObj;
					}
				}

				// Skipped actions add no task; if every action is skipped, the empty list makes
				// activate fail and the request returns false.
				if(targetObj == null) {
					continue;
				}


				var actionParam = eventAction.newParam();
				actionParam.owner = door;
				actionParam.root = doorObj.Transform;
				actionParam.isThinkOff = isThinkOff;


				eventAction.setupEventAction(targetObj, actionParam);

				// Actions that can deal damage are queued at the lower interact priority, and all
				// others at the higher one.
				var priority = EventActionTask.PriorityType.InteractEventHigh;

				if(eventAction.IsEnableDamage) {
					priority = EventActionTask.PriorityType.InteractEventLow;
				}

				EventActionTask task = null;
				// A task aimed at this object goes straight to the stored controller; any other
				// target is resolved through its GameEventActionController component.
				if(targetObj == base.GameObject) {
					task = EventActionTask.create("door", priority, door, DoorEventActionController, actionParam);
				} else {
					task = EventActionTask.create("door", priority, door, targetObj, typeof(GameEventActionController), actionParam);
				}
				taskList.Add(task);
			}



			this.EventTask = new GameEventTask();
			this.EventTask.setupTask(taskList.ToArray());

			// The start-motion hook is attached only after activation succeeds. It reads
			// EventSetting when it fires, which is why EventSetting is assigned right after the
			// hook is attached.
			if(EventTask.activate()) {

				EventTask.StartMotionHandler += () => {
					if(EventSetting.timelineKickers) {
						EventSetting.timelineKickers.kickAll();
					}
				};

				EventSetting = eventSetting;


				return true;
			}

			return false;
		}

		//===========================================================

		private GameEventTask EventTask;
		private GameEventSetting EventSetting;
		protected override void doAwake() {
			base.doAwake();

			gatherEventSettings(EventSettings);
		}

		public override void update() {

			// The task is dropped once process returns false, which happens after the event ends
			// or is interrupted.
			if(EventTask != null) {
				if(EventTask.process() == false) {
					EventTask = null;
				}
			}
		}

		private void gatherEventSettings(System.Collections.Generic.List<DoorEventSetting> gatherList) {

			// When the component is not valid, the list stays empty and every request fails at the
			// settings lookup.
			if(Valid == false) {
				return;
			}

			Util.getComponentsInChildren<DoorEventSetting>(GameObject, gatherList);
		}

		private System.Collections.Generic.List<DoorEventSetting> EventSettings = new System.Collections.Generic.List<DoorEventSetting>();

		//===========================================================

		private ProcessType Process;
		private enum ProcessType {
			Stop,
			Setup,
			Interp,
			Play,
		}
	}

}
