/*
 * Base event-action controller for characters that open doors. At awake it attaches a
 * DoorEventAction, which requestDoorAction forwards to, and caches its SequenceController. When a
 * task starts, it records the task owner's object and DoorPush and picks the side the door opens
 * toward. Subclasses register motion-tag processes in setupProcess and use those recorded fields.
 */
using via;
using via.timeline;

namespace app {
	public class DoorEventActionController : GameEventActionController {

		protected SequenceController MySequenceController;

		protected GameObject TargetDoorObj;
		protected DoorPush TargetDoorPush;
		protected DoorPush.OpenSide TargetDoorOpenSide;

		protected override void doAwake() {
			base.doAwake();

			DoorEventAction = DoorEventAction.create(this);

			MySequenceController = GameObject.getComponent<SequenceController>();
		}

		protected override void startEventActionTask() {
			base.startEventActionTask();

			via.GameObject targetObj = currentTask.ownerObj;
			// The as cast leaves TargetDoorPush null when the owner is not a DoorPush, which is
			// why subclasses check it before use.
			DoorPush door = currentTask.ownerBehavior as DoorPush;

			TargetDoorObj = targetObj;
			TargetDoorPush = door;


			via.vec3 cPos;
			via.Quaternion cRot;
			// The event's start position is computed from this object's current position. The door
			// opens to its Front when MathEx.isFrontDeg accepts that point against the door
			// transform with 180 degrees, and to its Back otherwise.
			EventAction.calcStartPosRot(GameObject.Transform.Position, out cPos, out cRot);

			if(MathEx.isFrontDeg(TargetDoorObj.Transform, cPos, 180.0f)) {
				TargetDoorOpenSide = DoorPush.OpenSide.Front;
			} else {
				TargetDoorOpenSide = DoorPush.OpenSide.Back;
			}
		}
		protected override void endEventActionTask() {
			base.endEventActionTask();
		}

		/// <summary>
		/// Left empty, so this base class registers no motion processes and subclasses add their
		/// own.
		/// </summary>
		protected override void setupProcess() {
		}

		//============================================================
		// ドアアクションタスクリクエスト

		private DoorEventAction DoorEventAction;

		public bool requestDoorAction(via.GameObject doorObj, string actionName, bool isThinkOff = false) {

			// Null only before doAwake has created the DoorEventAction.
			if(DoorEventAction == null) {
				return false;
			}

			return DoorEventAction.requestDoorAction(doorObj, actionName, isThinkOff);
		}

		//============================================================
		// ドア開閉

		public bool requestDoorOpen(DoorPush door, DoorPush.OpenSide openSlide, float Speed) {

			if(door != null) {
				// Opens to 90 with an InOutExpo ease; the return value reports only that a door
				// was given.
				door.requestAutoOpen(openSlide, 90.0f, Speed, via.curve.EaseType.InOutExpo);
				return true;
			}
			return false;
		}

		public bool requestDoorClose(DoorPush door, float Speed) {

			if(door != null) {
				door.requestAutoClose(Speed, via.curve.EaseType.InSine, false, false);
				return true;
			}
			return false;
		}



		//============================================================
		// 提供メソッド

		public void endDoorAction() {
			// Lets subclasses or callers end the running task from within.
			endTaskByOwn();
		}

	}

}
