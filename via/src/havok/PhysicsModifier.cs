/*
 * Abstract base with a native request call and one virtual native setup method for each component
 * kind: PhysicsBase, Cloth, Ragdoll and RigidBody. Each setup method returns a bool from native
 * code, and a derived class that overrides one replaces that native call unless it calls the base
 * method.
 */
namespace via.havok;

[via.attribute.NativeType]
public abstract class PhysicsModifier
{
    [via.attribute.NativeType]
    public enum Flag : int
    {
        None = 0,
        Need_Step = 1,
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void request();

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern bool setupBase(PhysicsBase comp);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern bool setupCloth(Cloth comp);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern bool setupRagdoll(Ragdoll comp);

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern bool setupRigidBody(RigidBody comp);
}
