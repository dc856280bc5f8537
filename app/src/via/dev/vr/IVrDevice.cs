/*
 * Describes a VR device's connection, mount state and DeviceStatus as an IVrObject.
 */
using via;

namespace via.dev.vr
{
	public interface IVrDevice : IVrObject
	{
		bool Connected { get; }
		bool Mounted { get; }
		DeviceStatus Status { get; }
	}
}
