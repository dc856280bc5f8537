namespace via.navigation;

/// <summary>
/// Native navigation component: the base of the navigation kinds such as NavigationVolumeSpace.
/// </summary>
[via.attribute.NativeType]
public class Navigation : via.Component
{
    [via.attribute.NativeType]
    public enum TraceLineOptimizeTiming
    {
        Off,
        Asap,
        LineOptimized,
        None = Off,
    }

    public extern TraceLineOptimizeTiming LineOptimizeTiming
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }
}
