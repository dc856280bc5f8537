/*
 * Settings for a path query: a rank, a filter target and filter group, an interrupt distance, and
 * whether a warning is shown on failure. All values are read and written by the runtime, with no
 * checks on the managed side.
 */
using System.Runtime.CompilerServices;
using via.attribute;
using via.navigation;
using via.navigation.map;

namespace via.navigation
{
    [NativeType]
    public class PathQueryInfo
    {
        public extern uint Rank
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern FilterTarget FilterTarget
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        public extern uint FilterGroup
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A float distance passed to the runtime. The managed side applies no range check.
        /// </summary>
        public extern float InterruptDist
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Only affects whether a warning is shown. The failure itself is still described by
        /// PathQueryReport.FailReport.
        /// </summary>
        public extern bool ShowFailedWarning
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
