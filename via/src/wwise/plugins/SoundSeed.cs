/*
 * Three Boolean switches backed by native code for the SoundSeed set, which Audiokinetic exposes
 * through its SoundSeed property; no managed state or rule links them.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise.plugins {
    /// <summary>
    /// SoundSeedプラグインのセット
    /// </summary>
    [NativeType]
    public class SoundSeed {
        public extern Boolean SoundSeedImpact {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean SoundSeedWind {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean SoundSeedWoosh {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
