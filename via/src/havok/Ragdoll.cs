namespace via.havok;

/// <summary>
/// Native ragdoll physics component: its bodies follow the motion through keyframe and motor
/// controllers of per-body strength.
/// </summary>
[via.attribute.NativeType]
public class Ragdoll : PhysicsBase
{
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern vec3 getCenterOfMass(uint index);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void setKeyframeControllerStrength(uint index, float strength);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void setMotorControllerStrength(uint index, float strength);

    /// <summary>
    /// Index of the body named name.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern int getBodyByName(string name);

    /// <summary>
    /// Turns off the body at index and the bodies below it in the hierarchy.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void disableBodyUnder(uint index);

    public extern bool KeyframeControllerEnable { get; set; }

    public extern bool MotorControllerEnable { get; set; }
}
