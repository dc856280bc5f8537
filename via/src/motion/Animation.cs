// automatically generated
#pragma warning disable 1591

using via.attribute;
using System;

namespace via.motion {
    /// <summary>
    /// Abstract component whose members are all extern and implemented by the runtime.
    /// resetAnimation and resetUpdateIntervalCounter are plain calls, while the playback settings
    /// are properties. PlaySpeed and SecondaryPlaySpeed can be set, but CurrentPlaySpeed is
    /// read-only. The two virtual getters at the end can be overridden by subclasses.
    /// </summary>
    [NativeType]
    public abstract class Animation: via.Component {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void resetAnimation();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void resetUpdateIntervalCounter();
        public extern Boolean Enabled { get; set; }
        public extern via.motion.PlayState PlayState { get; set; }
        public extern Single PlaySpeed { get; set; }
        public extern Single SecondaryPlaySpeed { get; set; }
        public extern Single CurrentPlaySpeed { get; }
        public extern Single UpdateIntervalFrame { get; set; }
        public extern Boolean UpdateIntervalOpsAlwaysApply { get; set; }
        public extern Boolean AlwaysCallBeginEnd { get; set; }
        public extern Boolean PlayReset { get; set; }
        public extern virtual Boolean EnabledConstraints { get; }
        public extern virtual Boolean EnabledJointExpression { get; }
    }
}
