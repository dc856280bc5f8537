/*
 * Native HavokTracks subclass with three float gains and a TargetName string as extern properties.
 * Both of its overrides, setupRagdoll and updateSequence, are InternalCalls, so no state sits in
 * managed fields.
 */
namespace via.havok {

[via.attribute.NativeType]
public class HavokRagdollConstraintParamGainTracks : HavokTracks
{
	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public override extern bool setupRagdoll(Ragdoll comp);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public override extern void updateSequence(int layer, int track);

	public extern float TwistLimitGain { get; set; }

	public extern float PlaneLimitGain { get; set; }

	public extern float ConeLimitGain { get; set; }

	public extern string TargetName { get; set; }
}

}
