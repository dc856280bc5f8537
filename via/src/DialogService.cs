/*
 * Exposes a dialog service as static members implemented by the runtime, with lifecycle calls, an
 * instance check and an Opened flag.
 */
namespace via {
    /// <summary>
    /// This is a static class
    /// </summary>
    [via.attribute.NativeType()]
    public static class DialogService {
        /// <summary>
        /// InternalCall binds these methods to runtime code, so they have no managed body and
        /// cannot be stepped into from C#.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void finalize();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern bool hasInstance();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void initialize();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public static extern void update();
        public static extern System.Type TypeInfo {
            get;
        }
        public static extern bool Opened {
            get;
        }
    }
}
