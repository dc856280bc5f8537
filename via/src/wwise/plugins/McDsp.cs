/*
 * Two Boolean switches backed by native code, McDspMl1 and McDspFutzBox, make up this plug-in set,
 * and nothing is stored in managed fields.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise.plugins {
    /// <summary>
    /// McDspプラグインのセット
    /// </summary>
    [NativeType]
    public class McDsp {
        public extern Boolean McDspMl1 {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean McDspFutzBox {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
