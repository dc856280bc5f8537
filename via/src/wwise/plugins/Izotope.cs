/*
 * Seven Boolean switches for the Izotope plug-in set, each read and written through native
 * accessors with no managed fields or cross-checks.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.wwise.plugins {
    /// <summary>
    /// Izotopeプラグインのセット
    /// </summary>
    [NativeType]
    public class Izotope {
        /// <summary>
        /// The six Trash flags are separate from one another; enabling TrashFilters does not turn
        /// on any other Trash effect from managed code.
        /// </summary>
        public extern Boolean TrashFilters {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean TrashMultibandDistortion {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean TrashDistortion {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean TrashBoxModeler {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean TrashDynamics {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean TrashDelay {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// HybridReverb is the one flag here without the Trash prefix.
        /// </summary>
        public extern Boolean HybridReverb {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
