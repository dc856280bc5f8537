/*
 * A native-backed Wwise track carrying one id, as both a name string and an unsigned hash, with a
 * native reset.
 */
namespace via.wwise {
[via.attribute.NativeType]
public class WwiseJointMaterialTracks : via.wwise.WwiseTracks {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern override void reset();
	public extern System.String IdName { get; set; }
	public extern System.UInt32 IdHash { get; set; }
}
}
