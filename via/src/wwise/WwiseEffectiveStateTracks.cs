/*
 * A native-backed Wwise track holding a state group and a state, each given as a name string and a
 * numeric id, plus a Bool flag and a native reset override.
 */
namespace via.wwise {
[via.attribute.NativeType]
public class WwiseEffectiveStateTracks : via.wwise.WwiseTracks {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern override void reset();
	public extern System.Boolean Bool { get; set; }
	public extern System.String StateGroupIdName { get; set; }
	public extern System.UInt32 StateGroupId { get; set; }
	public extern System.String StateIdName { get; set; }
	public extern System.UInt32 StateId { get; set; }
}
}
