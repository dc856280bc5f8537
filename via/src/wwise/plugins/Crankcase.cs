/*
 * A one-flag plug-in set: Rev is a Boolean backed by native code, with no managed state.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise.plugins {
    /// <summary>
    /// Crankcaseプラグインのセット
    /// </summary>
    [NativeType]
    public class Crankcase {
        public extern Boolean Rev {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
