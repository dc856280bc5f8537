/*
 * Native-backed data with a resizable resource list. Its size is read and set through
 * getResourcesCount and setResourcesCount, isValid checks one index, and createExternParameter
 * returns an ExternParameter array for an index. update and the Valid property are native calls
 * with no C# logic.
 */
namespace via.effect {
[via.attribute.NativeType]
public class ProviderData {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern via.effect.ExternParameter[] createExternParameter(System.UInt64 index);
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern System.UInt64 getResourcesCount();
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern System.Boolean isValid(System.UInt64 index);
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void setResourcesCount(System.UInt64 size);
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void update();
	public extern System.Boolean Valid { get; }
}
}
