// Engine stand-in for the VR headset (via.hid.hmd.Morpheus and the headset tracker of
// via.hid.VrTracker): one headset, connected unless unplugged (Input.cs answers its Connecting); a tracked pose is
// at rest (at its origin, unturned) unless set. A request to start VR mode starts it at the end of
// the next frame (with the headset unplugged, VR mode stays stopped: Stopped is told then), a request to stop stops it,
// each told to Morpheus.OnVrModeStatusChanged; the
// headset is worn while VR mode runs; its tracker, and the pad's, can start while VR mode runs, are Tracking while started and stop
// with VR mode. The headset is handed to another of the platform's users (STANDIN_USERS, see Users.cs) by the
// pad script's word Headset=N (user N; it stays with them until another such word): the headset device's
// UserIndex changes and its OnUserIndexChanged is told (traced "headset: handed to NAME (UserN)"). The word
// Headset=off unplugs it and Headset=on plugs it in again (traced "headset: unplugged", "headset: plugged in"), each
// told to Morpheus.OnHeadsetUnavailable or OnHeadsetAvailable; VR mode running when it is unplugged stops at the end
// of that frame (Stopped told, as to no request).
using System;
using via;
using via.hid;
using via.hid.hmd;

namespace StandIn
{
	static class Headset
	{
		static Morpheus.VrModeStatus status = Morpheus.VrModeStatus.Stopped;
		static bool tracking, padTracking;
		internal static bool Connected = true;
		static readonly VrTrackerResultData headsetResult = new VrTrackerResultData(), padResult = new VrTrackerResultData();

		static object Request(Morpheus.VrModeStatus to)
		{
			Loop.Later(() =>
			{
				if (!Connected)
					to = Morpheus.VrModeStatus.Stopped;
				status = to;
				tracking &= to == Morpheus.VrModeStatus.Started;
				padTracking &= to == Morpheus.VrModeStatus.Started;
				Trace.Write("headset", to);
				(Dispatcher.Get<Delegate>(null, "via.hid.hmd.Morpheus::OnVrModeStatusChanged", null))?.DynamicInvoke(to);
			});
			return true;
		}

		/// <summary>Unplugs the headset (VR mode running stops) or plugs it in again.</summary>
		internal static void Plug(bool connected)
		{
			if (connected == Connected)
				return;
			Connected = connected;
			Trace.Write("headset", connected ? "plugged in" : "unplugged");
			Dispatcher.Get<void__via_hid_hmd_MorpheusDevice___>(null, connected ? "via.hid.hmd.Morpheus::OnHeadsetAvailable" : "via.hid.hmd.Morpheus::OnHeadsetUnavailable", null)?.Invoke(Morpheus.Device);
			if (!connected && status == Morpheus.VrModeStatus.Started)
				Request(Morpheus.VrModeStatus.Stopped);
		}

		/// <summary>Hands the headset to the user given, a known user other than the one wearing it.</summary>
		internal static void HandTo(UserIndex user)
		{
			var device = Morpheus.Device;
			var was = device.UserIndex;
			if (user == was || !Users.Known(user))
				return;
			Trace.Write("headset", $"handed to {Users.Name(user)} ({user})");
			Users.Hand(device, user);
		}

		internal static void Register()
		{
			const string m = "via.hid.hmd.Morpheus::";
			Dispatcher.On(m + "requestStartVrMode", (self, a) => Request(Morpheus.VrModeStatus.Started));
			Dispatcher.On(m + "requestStopVrMode", (self, a) => Request(Morpheus.VrModeStatus.Stopped));
			Dispatcher.On(m + "getVrModeStatus", (self, a) => status);
			Dispatcher.On("via.hid.hmd.MorpheusDevice::get_Mounted", (self, a) => status == Morpheus.VrModeStatus.Started);
			const string t = "via.hid.VrTracker::";
			Dispatcher.On(t + "get_StartableHMD", (self, a) => status == Morpheus.VrModeStatus.Started && !tracking);
			Dispatcher.On(t + "checkStartedHMD", (self, a) => tracking);
			Dispatcher.On("via.hid.VrTrackerPose::get_Orientation", (self, a) => Dispatcher.Get(self, "via.hid.VrTrackerPose::Orientation", new Quaternion(0, 0, 0, 1)));
			Dispatcher.On(t + "get_ResultDataHMD", (self, a) => headsetResult);
			Dispatcher.On(t + "getResultDataDualshock4", (self, a) => padResult);
			Dispatcher.On("via.hid.VrTrackerResultData::get_TrackerStatus", (self, a) =>
				self == headsetResult && tracking || self == padResult && padTracking ? VrTrackerResultData.Status.Tracking : VrTrackerResultData.Status.NotStarted);
			Dispatcher.On(t + "isStartableDualshock4", (self, a) => status == Morpheus.VrModeStatus.Started && !padTracking);
			Dispatcher.On(t + "checkStartedDualshock4", (self, a) => padTracking);
			Dispatcher.On(t + "startDualshock4", (self, a) => (padTracking = status == Morpheus.VrModeStatus.Started) ? VrTracker.StartStatus.Success : VrTracker.StartStatus.NotSupported);
			Dispatcher.On(t + "startHMD", (self, a) =>
			{
				if (tracking)
					return VrTracker.StartStatus.AlreadyStarted;
				tracking = status == Morpheus.VrModeStatus.Started;
				return tracking ? VrTracker.StartStatus.Success : VrTracker.StartStatus.NotSupported;
			});
			Dispatcher.On(t + "stopHMD", (self, a) =>
			{
				bool was = tracking;
				tracking = false;
				return was ? VrTracker.StopStatus.Success : VrTracker.StopStatus.NotStarted;
			});
		}
	}
}
