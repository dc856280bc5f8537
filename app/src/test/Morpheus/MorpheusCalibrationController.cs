/*
 * Offers a public call that asks VrTracker to recalibrate the headset with the host-side type,
 * regardless of the Morpheus mode check.
 */
using via;
using via.hid;

using MorpheusDevice = via.hid.hmd.MorpheusDevice;

namespace app.Test.Morpheus
{
    /// <summary>
    /// トラッキング補正
    /// </summary>
    internal class MorpheusCalibrationController : MorpheusTestBehavior
	{
		protected override void morpheusUpdate()
		{
			base.morpheusUpdate();
		}

		public void recalibration()
		{
			VrTracker.recalibrateHMD( VrTracker.CalibrationType.HostSide );
		}
	}
}
