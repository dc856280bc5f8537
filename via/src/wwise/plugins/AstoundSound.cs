/*
 * A set of three Boolean switches for the AstoundSound plug-ins, each read and written through
 * native accessors with no managed state.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise.plugins {
    /// <summary>
    /// AstoundSoundプラグインのセット
    /// </summary>
    [NativeType]
    public class AstoundSound {
        /// <summary>
        /// Each flag is independent; setting one changes no other property on the managed side.
        /// </summary>
        public extern Boolean AstoundSoundRti {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean AstoundSoundFolddown {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean AstoundSoundExpander {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
