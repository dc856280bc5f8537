/*
 * Two Boolean switches, Headphone and Panner, make up the Auro plug-in set, and both are stored
 * natively.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise.plugins {
    /// <summary>
    /// Auroプラグインのセット
    /// </summary>
    [NativeType]
    public class Auro {
        public extern Boolean Headphone {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean Panner {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
