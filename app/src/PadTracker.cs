/*
 * Makes this object follow the first user's DualShock 4 through the VR tracker while the Morpheus
 * headset is connected. Each update calibrates before it tracks. A nonzero ButtonDown stores the
 * current tracked position as the offset. The object is then placed at its awake-time position
 * plus the tracked position minus that offset, with both rotated 120 degrees about Y.
 */
using via;

namespace app
{
namespace Test
{
namespace Tracker
{
internal class PadTracker : TrackerTestBehavior
{
	public override void awake()
	{
		base.awake();
		_InitialPosition = GameObject.Transform.Position;
	}
	public override void start()
	{
		base.start();
	}
	public override void update()
	{
		base.update();
		calibration();
		tracking();
	}
	private void tracking()
	{
		if(isTrackingPosition())
		{
			var q = quaternion.makeRotationAxis(vec3.AxisY, via.math.deg2rad(120f));
			var pos = vector.transform(getTrackingPosition(), q);
			var offset = vector.transform(_TrackingOffset, q);
			GameObject.Transform.Position = _InitialPosition + pos - offset;
		}
	}

	private void calibration()
	{
		if(via.hid.GamePad.MergedDevice.ButtonDown != 0)
		{
			_TrackingOffset = getTrackingPosition();
		}
	}

	private bool isMorpheusEnable()
	{
		var dev = via.hid.hmd.Morpheus.Device;
		return dev != null && dev.Connecting;
	}
	private bool isTrackingPosition()
	{
		return isMorpheusEnable() && via.hid.VrTracker.getResultDataDualshock4(UserIndex.FIRST).PositionValidattion == via.hid.VrTrackerResultData.Validation.Valid;
	}
	private vec3 getTrackingPosition()
	{
		// Stays zero when the headset is disconnected, so a button press then resets the offset to
		// zero.
		vec3 pos = vec3.Zero;
		if(isMorpheusEnable())
		{
			pos = via.hid.VrTracker.getResultDataDualshock4(UserIndex.FIRST).DevicePose.Position;
		}

		return pos;
	}

	vec3 _InitialPosition = vec3.Zero;
	vec3 _TrackingOffset = vec3.Zero;
}

}
}
}
