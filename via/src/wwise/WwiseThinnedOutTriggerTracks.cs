/*
 * A native-backed Wwise track with a trigger given by name and numeric id, Bool and Trigger flags,
 * and a byte-sized Limit, so Limit ranges from 0 to 255.
 */
namespace via.wwise {
[via.attribute.NativeType]
public class WwiseThinnedOutTriggerTracks : via.wwise.WwiseTracks {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern override void reset();
	public extern System.Boolean Bool { get; set; }
	public extern System.String TriggerIdName { get; set; }
	public extern System.UInt32 TriggerId { get; set; }
	public extern System.Byte Limit { get; set; }
	public extern System.Boolean Trigger { get; set; }
}
}
