/*
 * Declares an app-side VR tracker with start, stop, update and result data.
 */
using via.hid;

namespace app.vr
{
	public interface IVrTracker
	{
		bool Started { get; }
		VrTrackerResultData ResultData { get; }
		bool start();
		bool stop();
		void update();
	}
}
