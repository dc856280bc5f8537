/*
 * Native navigation front end built around MapHandle values. A handle comes from findMapHandle by
 * string name or from findMapHandleByFlag by a uint flag. releaseMap takes a handle, and
 * releaseMapOnScene takes a Scene and a handle. Threading and debug-draw settings are extern
 * properties, and no member has a C# body.
 */
namespace via.navigation
{
    [via.attribute.NativeType]
    public static class NavigationManager {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.navigation.MapHandle findMapHandle(string name);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static via.navigation.MapHandle findMapHandleByFlag(uint map_flag);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static bool hasInstance();
        /// <summary>
        /// hasLoadingMap takes a uint map flag, the same argument type as findMapHandleByFlag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static bool hasLoadingMap(uint map_flag);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void releaseMap(via.navigation.MapHandle map_handle);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static void releaseMapOnScene(via.Scene scenePtr, via.navigation.MapHandle map_handle);
        extern public static System.Type TypeInfo { get; }

        extern public static bool MultiThread { get; set; }
        extern public static bool DevelopDraw { get; set; }
        extern public static uint SwitchDrawWireframeCount { get; set; }
    }
}
