/*
 * Navigation subclass configured by three radius floats (AgentRad, AgentDetectRad,
 * ObstacleAvoidanceExtendRad) and a target given either as a GameObject or as a vec3 position,
 * with start and stop as native controls. Every member is an extern native call with no managed
 * state. C# therefore enforces no order between setting a target and calling start, and no
 * relation among the three radii.
 */
namespace via.navigation;

[via.attribute.NativeType]
public class NavigationVolumeSpace : via.navigation.Navigation
{
    public extern float AgentRad
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    public extern float AgentDetectRad
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    public extern float ObstacleAvoidanceExtendRad
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Not virtual, so a subclass declaring its own start method hides this one instead of
    /// overriding it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void start();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public extern void stop();

    /// <summary>
    /// Get-only. Each read calls native code to obtain the handle, and C# does not keep a copy.
    /// </summary>
    public extern NavigationDelegateHandle DelegateHandle { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// TargetGameObject and TargetPos are independent settable properties. C# does not clear one
    /// when the other is set.
    /// </summary>
    public extern via.GameObject TargetGameObject { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    public extern vec3 TargetPos { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
}
