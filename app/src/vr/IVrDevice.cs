/*
 * Declares an app-side VR device that exposes only Connected and Status.
 */
namespace app.vr
{
	public interface IVrDevice
	{
		bool Connected { get;}
		DeviceStatus Status { get; }
	}
}
