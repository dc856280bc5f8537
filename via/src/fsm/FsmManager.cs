/*
 * Declares the static InternalCall surface of the state-machine manager. Pause control, the
 * MultiThread switch, OnceExecuteCount and UseLateStateChanging all go straight to native code,
 * and SendComponentInfoCount is the only managed value. The three setPause overloads add arguments
 * step by step: none, then a SystemExecGroup, then a SystemExecGroup plus an ExecGroup. Both enums
 * are passed as their integer values, so a caller can hand over SystemExecGroupNum or any cast
 * number.
 */
using System;

namespace via.fsm
{
    [via.attribute.NativeType]
    public static class FsmManager
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern static bool hasInstance();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern static void setPause(bool pause);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern static void setPause(bool pause, SystemExecGroup sysgroup);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern static void setPause(bool pause, SystemExecGroup sysgroup, ExecGroup group);

        /// <summary>
        /// Because it is a const, the value 128 is copied into each assembly that reads it at
        /// compile time, so changing it requires rebuilding those callers.
        /// </summary>
        public const uint SendComponentInfoCount = 128;

        public extern static Type TypeInfo { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        public extern static bool MultiThread { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        public extern static int OnceExecuteCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        public extern static bool UseLateStateChanging { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
