/*
 * Em3000 variant for the motion state tagged OpenDoor. Each frame it polls the sequence's Em3000
 * track until a track object reports IsSeqOpen. From then on it requests an automatic open of the
 * target door toward the recorded side on every frame. Enter clears the flag each time the state
 * starts.
 */
using via;
using via.timeline;

using via.motion;
using via.navigation;

namespace app {
	public class Em3000DoorActionController : DoorEventActionController {

		protected override void setupProcess() {
			addProcess(processDoorOpen);
		}

		private void processDoorOpen(MotionDelegate.AddTagHandlerParam param) {
			param.Hashes.Add(Em3000MotionHash.Tag.Common.OpenDoor);

			param.Enter = (arg) => {
				IsSeqOpen = false;
			};

			param.Run =  (arg) => {
				if(IsSeqOpen == false) {
					// When several track objects are visited, the last one's IsSeqOpen is what
					// remains.
					MySequenceController.foreachTrackObj(arg.LayerIndex, EnemyTrack, (obj) => {
						IsSeqOpen = obj.IsSeqOpen;
					});
				}
				if(IsSeqOpen && TargetDoorPush != null){
					TargetDoorPush.requestAutoOpen(TargetDoorOpenSide);
				}
			};

			param.Exit = (arg) => {
			};
		}

		private SequenceTrackObject.Em3000Track EnemyTrack = new SequenceTrackObject.Em3000Track();
		private bool IsSeqOpen = false;
	}

}
