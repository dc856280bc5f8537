/*
 * Native HavokTracks subclass with two bool flags, KeyframeCongrollerEnable and
 * MotorCongrollerEnable, and an InternalCall updateSequence override.
 */
namespace via.havok {

[via.attribute.NativeType]
public class HavokRagdollControllerTracks : HavokTracks
{
	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public override extern void updateSequence(int layer, int track);

	public extern bool KeyframeCongrollerEnable { get; set; }

	public extern bool MotorCongrollerEnable { get; set; }
}

}
