/*
 * Static type whose three methods are InternalCall declarations implemented by the hosting native
 * runtime; its extern properties expose the main view, the main and current Scene, a Scenes array,
 * a loading flag and settable options.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via {
    [NativeType]
    public static class SceneManager {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool hasInstance();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void loadScene(String sceneResourcePathStr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void reset();

        public static extern Type TypeInfo { get; }
        public static extern SceneView MainView { get; }
        public static extern Scene MainScene { get; }
        public static extern Scene CurrentScene { get; }
        public static extern Scene[] Scenes { get; }
        public static extern bool Loading { get; }
        /// <summary>
        /// These scenes are held as settable path strings, unlike the read-only Scene objects
        /// above.
        /// </summary>
        public static extern String StartUpScene { get; set; }
        public static extern String ResidentScene { get; set; }
        public static extern bool AsyncActivate { get; set; }
        public static extern bool ForceTransformUpdate { get; set; }
    }
}
