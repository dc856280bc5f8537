/*
 * Native HavokTracks subclass whose KeyframeStrength and MotorStrength floats are get-only extern
 * properties. It overrides only updateSequence, which runs natively.
 */
namespace via.havok {

[via.attribute.NativeType]
public class HavokRagdollControllerAllStrengthTracks : HavokTracks
{
	/// <summary>
	/// The two setters here take a bool, not a float, so from this type a caller passes a flag
	/// rather than a strength value.
	/// </summary>
	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void setKeyframeStrength(bool value);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void setMotorStrength(bool value);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public override extern void updateSequence(int layer, int track);

	public extern float KeyframeStrength { get; }

	public extern float MotorStrength { get; }
}

}
