/*
 * Static type whose methods are all InternalCall declarations, so their bodies live in the hosting
 * native runtime; its properties expose resource paths, a loading flag and the current Language.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via {
    [NativeType]
    public static class ResourceManager {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void clearLanguageSelector();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern Language getLanguageSelector(String pathStr);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern bool hasInstance();
        /// <summary>
        /// Pairs a path string, the kind getLanguageSelector takes, with a Language value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public static extern void setLanguageSelector(String pathStr , Language lang);

        public static extern Type TypeInfo { get; }
        public static extern String ResourceDirectory { get; }
        public static extern bool Loading { get; }
        public static extern Language Language { get; set; }
        public static extern String LoadingPath { get; }
        public static extern bool DisableStreamingShadowCopy { get; set; }
    }
}
