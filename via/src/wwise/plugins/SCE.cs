/*
 * A one-flag plug-in set whose Audio3D Boolean is read and written through native accessors.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise.plugins {
    /// <summary>
    /// SCEプラグインのセット
    /// </summary>
    [NativeType]
    public class SCE {
        public extern Boolean Audio3D {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
