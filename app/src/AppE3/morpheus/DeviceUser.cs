/*
 * Binds an object to one tracked device (the HMD, or DUALSHOCK4 slot 0 or 1) through a write-once
 * TrackingTarget. It resolves the matching device, VR tracker and calibrator from the global
 * managers. Setting the target the first time moves the device-switched subscription onto that
 * device, so the virtual onDeviceSwitched hook hears only about it.
 */
using via;
using via.hid;

namespace AppE3.morpheus
{
	public class DeviceUser : MorpheusObject
	{
		TrackingTarget _TrackingTarget = TrackingTarget.Unknown;
		public TrackingTarget TrackingTarget
		{
			get { return _TrackingTarget; }

			set
			{
				// Only the first non-Unknown assignment is stored. Every later assignment,
				// including one back to Unknown, is ignored, so onChangeTrackingTarget runs at
				// most once.
				if (_TrackingTarget == TrackingTarget.Unknown && value != TrackingTarget.Unknown)
				{
					_TrackingTarget = value;
					onChangeTrackingTarget();
				}
			}
		}

		public Device Device
		{
			get
			{
				switch (TrackingTarget)
				{
				case TrackingTarget.HMD:
					return Managers.DeviceManager.HMD;

				case TrackingTarget.DUALSHOCK4_0:
					return Managers.DeviceManager.DS4[0];

				case TrackingTarget.DUALSHOCK4_1:
					return Managers.DeviceManager.DS4[1];
				}
				// An Unknown target, or any target not listed, maps to the manager's Null device
				// rather than to null.
				return Managers.DeviceManager.Null;
			}
		}

		public bool UsableDevice
		{
			// Needs both a usable device and a known target, since an Unknown target resolves to
			// the Null device and not to null.
			get { return (Device != null && Device.Usable == true && TrackingTarget != TrackingTarget.Unknown); }
		}

		public VrTracker VrTracker
		{
			get
			{
				switch (TrackingTarget)
				{
				case TrackingTarget.HMD:
					return Managers.VrTrackerManager.HMD;

				case TrackingTarget.DUALSHOCK4_0:
					return Managers.VrTrackerManager.DS4[0];

				case TrackingTarget.DUALSHOCK4_1:
					return Managers.VrTrackerManager.DS4[1];
				}
				// Unlike Device, an unmatched target gives null here, and in Calibrator below.
				return null;
			}
		}

		public Calibrator Calibrator
		{
			get
			{
				switch (TrackingTarget)
				{
				case TrackingTarget.HMD:
					return Managers.CalibratorManager.HMD;

				case TrackingTarget.DUALSHOCK4_0:
					return Managers.CalibratorManager.DS4[0];

				case TrackingTarget.DUALSHOCK4_1:
					return Managers.CalibratorManager.DS4[1];
				}
				return null;
			}
		}

		///
		/// デバイス切断・再接続があった可能性がある時に呼ばれる
		/// 
		protected virtual void onDeviceSwitched(NativeDeviceBase device) { }

		/// <summary>
		/// Removes the handler from all three devices before adding it, so at most one subscription
		/// remains. Only the device for the current target gets it, and any other target leaves
		/// none.
		/// </summary>
		private void onChangeTrackingTarget()
		{
			// 重複登録防止のため、一旦全ての登録を解除する。
			Managers.DeviceManager.HMD.OnDeviceSwitchedEvent -= onDeviceSwitched;
			Managers.DeviceManager.DS4[0].OnDeviceSwitchedEvent -= onDeviceSwitched;
			Managers.DeviceManager.DS4[1].OnDeviceSwitchedEvent -= onDeviceSwitched;

			switch (TrackingTarget)
			{
			case TrackingTarget.HMD:
			case TrackingTarget.DUALSHOCK4_0:
			case TrackingTarget.DUALSHOCK4_1:
				Device.OnDeviceSwitchedEvent += onDeviceSwitched;
				break;
			}
		} 
	}
}
