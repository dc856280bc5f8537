/*
 * Em3100 variant that drives door opening through two motion states. DoorOpenStart manages the
 * motion FSM bools bLeft, bRight and bEnd, and DoorOpenEnd requests the door to open once during
 * its motion.
 */
using via;

using via.motion;
using via.navigation;

namespace app {
	public class Em3100DoorActionController : DoorEventActionController {

		/// <summary>
		/// Evaluates to 12, passed as the open speed in DoorOpenEnd.
		/// </summary>
		private static readonly float CurrentOpenSpeed = 12.0f * 1.0f;

		protected override void setupProcess() {
			addProcess(processDoorOpenStart);
			addProcess(processDoorOpenEnd);
		}

		private void processDoorOpenStart(MotionDelegate.AddTagHandlerParam param) {
			param.Hashes.Add(Em3100Hash.MotionStateTag.DoorOpenStart);

			param.Enter = (arg) => {
				MotionManager.setBoolToMotionFsmVariable(Em3100Hash.Variables.bEnd, false);

				var bLeft = MotionManager.getBoolFromMotionFsmVariable(Em3100Hash.Variables.bLeft);
				var bRight = MotionManager.getBoolFromMotionFsmVariable(Em3100Hash.Variables.bRight);

				// 両開き？両開きは呼ばれない事が前提で動かしてみる
				if(bLeft.HasValue && bLeft.Value == true && bRight.HasValue && bRight.Value == true) {
					MotionManager.setBoolToMotionFsmVariable(Em3100Hash.Variables.bLeft, false);
					MotionManager.setBoolToMotionFsmVariable(Em3100Hash.Variables.bRight, false);
				} else {
					MotionManager.setBoolToMotionFsmVariable(Em3100Hash.Variables.bLeft, (bool)bLeft);
					MotionManager.setBoolToMotionFsmVariable(Em3100Hash.Variables.bRight, (bool)bRight);
				}
			};

			param.Run = (arg) => {
				// Raises bEnd on every frame after the layer 0 motion has ended, not just on the
				// first such frame.
				if(MotionManager.isMotionEnd(0)) {
					MotionManager.setBoolToMotionFsmVariable(Em3100Hash.Variables.bEnd, true);
				}
			};

			// Leaving the state clears bEnd, bLeft and bRight so the next entry starts from false.
			param.Exit = (arg) => {
				MotionManager.setBoolToMotionFsmVariable(Em3100Hash.Variables.bEnd, false);
				MotionManager.setBoolToMotionFsmVariable(Em3100Hash.Variables.bLeft, false);
				MotionManager.setBoolToMotionFsmVariable(Em3100Hash.Variables.bRight, false);
				// All flags are reset on exit (MotionManager keeps no previous value to reset).
				MotionManager.setBoolToMotionFsmVariable(Em3100Hash.Variables.bLeft, false);
				MotionManager.setBoolToMotionFsmVariable(Em3100Hash.Variables.bRight, false);
			};
		}

		private void processDoorOpenEnd(MotionDelegate.AddTagHandlerParam param) {
			param.Hashes.Add(Em3100Hash.MotionStateTag.DoorOpenEnd);

			// Captured by both the Enter and Run closures; Enter resets it, so the door is
			// requested to open once per entry into the state.
			var isOpen = false;
			param.Enter = (arg) => {
				isOpen = false;
			};

			param.Run = (arg) => {
				if(TargetDoorPush != null && isOpen == false) {
					// Example: if normalized time first reads 0.12 on some frame, the open is
					// requested then, and later frames skip it because isOpen is true.
					if(MotionManager.getMotionNormalizedTime() > 0.1f) {
						isOpen = true;
						TargetDoorPush.requestAutoOpen(TargetDoorOpenSide,
									  90.0f, CurrentOpenSpeed, via.curve.EaseType.InOutExpo);
					}
				}
			};
		}
	}

}
