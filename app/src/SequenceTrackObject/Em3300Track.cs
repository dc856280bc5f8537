/*
 * Sequence track data holding a face change blend rate, reset to -1.
 */
using via;
using via.motion;

namespace app.SequenceTrackObject {
public class Em3300Track : SequenceController.TrackObject {
	public float FaceChangeBlendRate;

	protected override void onInitialize() {
		FaceChangeBlendRate	= -1.0f;
	}
}

}
