/*
 * A native-backed Wwise track with a settable Instantiation flag and a vec3 Offset, plus a native
 * reset override.
 */
namespace via.wwise {
[via.attribute.NativeType]
public class WwisePrefabInstantiationTracks : via.wwise.WwiseTracks {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern override void reset();
	public extern System.Boolean Instantiation { get; set; }
	public extern via.vec3 Offset { get; set; }
}
}
