/*
 * Sets WwiseDriver.SpeakerAngleLR from the output channel count and the VR mode, and restores the
 * angle found at awake when destroyed. For two channels it uses the headphone or speaker angle,
 * depending on StereoHeadphone. Any other count gets the surround angle, and the choice is
 * recorded in CurrentDevice. Stereo VR overrides the angle with one derived from the headset field
 * of view and sets the global VR_ENABLE game parameter to 1. Leaving stereo VR reapplies the
 * channel angle and sets the parameter to 0.
 */
using via;
using via.attribute;
using via.behavior;
using via.hid;
using via.wwise;
using via.hid.hmd;
using app.vr;

namespace app
{
	public class WwiseFrontSpeakerAngle : Wwise
	{
		public enum Device
		{
			StereoSpeaker,
			StereoHeadphone,
			Surround,
			None,
		}

		[ReadOnly(true)]
		public Device CurrentDevice = Device.None;
		private bool CurrentStereoHeadphone;

		public float StereoSpeakerSpeakerAngle = 45.0f;
		public float StereoHeadphoneFrontSpeakerAngle = 90.0f;
		public float SurroundFrontSpeakerAngle = 22.5f;

		public bool StereoHeadphone;

		public const string VrEnableGameParameterName = "VR_ENABLE";
		private const float VrEnableValue = 1.0f;
		private const float VrDisableValue = 0.0f;

		private uint Channels;
		private float Angle;

		private const uint InvalidId = uint.MaxValue;
		private uint VrEnableGameParameter;
		private WwiseSetGameParameterParam VrEnable = null;
		private WwiseSetGameParameterParam VrDisable = null;

		public override void awake()
		{
			// Saved so onDestroy can put back the driver angle that was in place before this
			// component changed it.
			this.Angle = WwiseDriver.SpeakerAngleLR;
			this.CurrentStereoHeadphone = this.StereoHeadphone;
			this.changed(WwiseDriver.Channels);
		}

		public override void start()
		{
			VrServiceBase<VrSystemService>.Instance.VrModeChanged += this.vrModeChanged;
		}

		public override void onDestroy()
		{
			VrServiceBase<VrSystemService>.Instance.VrModeChanged -= this.vrModeChanged;
			WwiseDriver.SpeakerAngleLR = this.Angle;
		}

		public void changed(uint channels)
		{
			this.Channels = channels;
			switch (this.Channels)
			{
			// Stereo
			case 2:
				if (this.StereoHeadphone == true)
				{
					WwiseDriver.SpeakerAngleLR = this.StereoHeadphoneFrontSpeakerAngle;
					this.CurrentDevice = Device.StereoHeadphone;
				}
				else
				{
					WwiseDriver.SpeakerAngleLR = this.StereoSpeakerSpeakerAngle;
					this.CurrentDevice = Device.StereoSpeaker;
				}
				break;

			// Other
			default:
				WwiseDriver.SpeakerAngleLR = this.SurroundFrontSpeakerAngle;
				this.CurrentDevice = Device.Surround;
				break;
			}
		}

		public void vrModeChanged(VrMode current, VrMode prev)
		{
			// Both parameter objects are built on the first mode change only and reused
			// afterwards.
			if (this.VrEnable == null && this.VrDisable == null)
			{
				this.VrEnableGameParameter = WwiseDriver.getIdFromString(VrEnableGameParameterName);

				this.VrEnable = new WwiseSetGameParameterParam();
				this.VrEnable.GameParameterId = this.VrEnableGameParameter;
				this.VrEnable.Global = true;
				this.VrEnable.Value = VrEnableValue;

				this.VrDisable = new WwiseSetGameParameterParam();
				this.VrDisable = new WwiseSetGameParameterParam();
				this.VrDisable.GameParameterId = this.VrEnableGameParameter;
				this.VrDisable.Global = true;
				this.VrDisable.Value = VrDisableValue;
			}

			if (current == VrMode.Stereo)
			{
				FieldOfView fieldOfView = Morpheus.Device.SystemOverrideFOV;
				// Turns the outward tangent into degrees; for example, a tanOut of 1.0 gives 45.
				float value = via.math.rad2deg(via.math.atanf(fieldOfView.tanOut));
				WwiseDriver.SpeakerAngleLR = value;
				WwiseManager.executeSetGameParameter(this.VrEnable, InvalidId);
			}
			else
			{
				// Uses the channel count stored by the most recent changed call.
				this.changed(Channels);
				WwiseManager.executeSetGameParameter(this.VrDisable, InvalidId);
			}
		}
	}
}
