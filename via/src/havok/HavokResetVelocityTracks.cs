/*
 * Native HavokTracks subclass carrying a single ResetVelocity flag, with its updateSequence
 * override implemented as an InternalCall.
 */
namespace via.havok {

[via.attribute.NativeType]
public class HavokResetVelocityTracks : HavokTracks
{
	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public override extern void updateSequence(int layer, int track);

	public extern bool ResetVelocity { get; set; }
}

}
