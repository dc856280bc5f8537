/*
 * Native HavokTracks subclass with Translation and Rotation floats as extern properties and an
 * InternalCall updateSequence override.
 */
namespace via.havok {

[via.attribute.NativeType]
public class HavokTransferMotionTracks : HavokTracks
{
	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public override extern void updateSequence(int layer, int track);

	public extern float Translation { get; set; }

	public extern float Rotation { get; set; }
}

}
