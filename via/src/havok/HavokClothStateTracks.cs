/*
 * Native HavokTracks subclass holding one StateName string and overriding updateSequence with an
 * InternalCall into the runtime.
 */
namespace via.havok {

[via.attribute.NativeType]
public class HavokClothStateTracks : HavokTracks
{
	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public override extern void updateSequence(int layer, int track);

	public extern string StateName { get; set; }
}

}
