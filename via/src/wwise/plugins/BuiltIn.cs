/*
 * Sixteen Boolean switches, one per named effect, each read and written straight through native
 * accessors. The class holds no managed fields and applies no rules between the flags. An instance
 * is reached through Audiokinetic.BuiltIn.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise.plugins {
    /// <summary>
    /// ビルトインのセット
    /// </summary>
    [NativeType]
    public class BuiltIn {
        /// <summary>
        /// Compressor, Expander and PeakLimiter are separate flags; turning one on does not set the
        /// others.
        /// </summary>
        public extern Boolean Compressor {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean Expander {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean PeakLimiter {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// MatrixReverb and RoomVerb are independent switches, so either, both or neither can be
        /// set from managed code.
        /// </summary>
        public extern Boolean MatrixReverb {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean RoomVerb {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Delay and StereoDelay are distinct flags with no link between them here.
        /// </summary>
        public extern Boolean Delay {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean Flanger {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean Tremolo {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean GuitarDistortion {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean ParametricEq {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean Meter {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean StereoDelay {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// PitchShifter, TimeStretch and Harmonizer each have their own flag.
        /// </summary>
        public extern Boolean PitchShifter {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean TimeStretch {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean Harmonizer {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean Gain {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
