/*
 * Declares a VR tracker that starts, stops, updates and exposes VrTrackerResultData.
 */
using via.hid;
using via;

namespace via.dev.vr
{
	public interface IVrTracker : IVrObject
	{
		bool Started { get; }
		VrTrackerResultData ResultData { get; }
		bool start();
		bool stop();
		void update();
	}
}
