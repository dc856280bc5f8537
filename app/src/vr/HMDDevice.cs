/*
 * Default headset device that reports disconnected, unmounted, disabled and a zero eye position
 * unless a subclass overrides them.
 */
namespace app.vr
{
	public abstract class HMDDevice : IVrDevice
	{
		public virtual bool Connected => false;
		public virtual bool Mounted => false;
		public virtual DeviceStatus Status => DeviceStatus.Disabled;

		public virtual via.vec3 getEyePosition(Eye eye)
		{
			return via.vec3.Zero;
		}
	}
}
