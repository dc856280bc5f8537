/*
 * Exposes per-index keyframe-controller settings held natively: gains, velocity limits, snap
 * distances and damping, each read and written with an index. There is no count accessor or
 * wrapper list here, so the valid range of idx is decided entirely by native code. The type
 * derives from PhysicsModifier directly and overrides setupRagdoll instead of setupCloth, so it
 * does not have the cloth instance-name or target-id lists.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.havok
{
    [NativeType]
    public class KeyframeControllerModifier : PhysicsModifier
    {
        /// <summary>
        /// Every getter takes the same index as its matching setter; each index selects one set of
        /// controller values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern float getAccelerationGain(uint idx);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern float getHierarchyGain(uint idx);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern float getPositionGain(uint idx);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern float getPositionMaxAngularVelocity(uint idx);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern float getPositionMaxLinearVelocity(uint idx);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern float getSnapGain(uint idx);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern float getSnapMaxAngularDistance(uint idx);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern float getSnapMaxAngularVelocity(uint idx);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern float getSnapMaxLinearDistance(uint idx);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern float getSnapMaxLinearVelocity(uint idx);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern float getVelocityDamping(uint idx);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern float getVelocityGain(uint idx);
        /// <summary>
        /// The setters write one value at one index, and no managed-side check is made on either
        /// the index or the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setAccelerationGain(uint idx, float value);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setHierarchyGain(uint idx, float value);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setPositionGain(uint idx, float value);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setPositionMaxAngularVelocity(uint idx, float value);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setPositionMaxLinearVelocity(uint idx, float value);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setSnapGain(uint idx, float value);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setSnapMaxAngularDistance(uint idx, float value);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setSnapMaxAngularVelocity(uint idx, float value);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setSnapMaxLinearDistance(uint idx, float value);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setSnapMaxLinearVelocity(uint idx, float value);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setVelocityDamping(uint idx, float value);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setVelocityGain(uint idx, float value);
        /// <summary>
        /// Natively implemented override; this modifier is set up against a Ragdoll component.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public override extern bool setupRagdoll(Ragdoll comp);
    }
}
