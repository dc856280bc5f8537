/*
 * Abstract base for the Havok track types, derived from via.motion.Tracks. Every method here is an
 * InternalCall and every property is extern, so the class keeps no managed fields. Four virtual
 * setup methods each take one component type (PhysicsBase, Cloth, Ragdoll, RigidBody) and return a
 * bool. updateSequence(layer, track) and updateNullSequence are virtual too, and the shown
 * subclasses override updateSequence. PhysicsBase.addTrack and removeTrack accept instances of
 * this type.
 */
namespace via.havok {

[via.attribute.NativeType]
public abstract class HavokTracks : via.motion.Tracks
{
	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public extern void clear();

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern bool setupBase(PhysicsBase comp);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern bool setupCloth(Cloth comp);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern bool setupRagdoll(Ragdoll comp);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern bool setupRigidBody(RigidBody comp);

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void updateNullSequence();

	[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void updateSequence(int layer, int track);

	/// <summary>
	/// Get-only, one per component type that the setup methods accept.
	/// </summary>
	public extern PhysicsBase Base { get; }

	public extern Cloth Cloth { get; }

	public extern RigidBody RigidBody { get; }

	public extern Ragdoll Ragdoll { get; }
}

}
