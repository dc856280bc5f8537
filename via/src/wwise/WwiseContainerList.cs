/*
 * Runtime-backed type exposing only an internal-call getter and setter for a ulong containable
 * asset count.
 */
using System.Runtime.CompilerServices;

namespace via.wwise {
	[via.attribute.NativeType]
	public class WwiseContainerList {
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern ulong getContainableAssetCount();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern void setContainableAssetCount(ulong count);
	}
}
