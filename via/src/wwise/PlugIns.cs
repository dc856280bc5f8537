/*
 * Gathers the sound engine's plug-in sets into one object, with one read/write property per set
 * type from via.wwise.plugins and a native create call; every member is an InternalCall extern.
 */
using System.Runtime.CompilerServices;
using via.attribute;
using via.wwise.plugins;

namespace via.wwise {
    /// <summary>
    /// プラグインセット
    /// </summary>
    [NativeType]
    public class PlugIns {
        /// <summary>
        /// A no-argument call implemented by the runtime; Audiokinetic, one of the sets below, has
        /// a create of its own that is separate from this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void create();
        /// <summary>
        /// Each property holds one set object, and most of those sets are made up of Boolean
        /// properties; assigning a property replaces the whole set object.
        /// </summary>
        public extern Audiokinetic Audiokinetic {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Crankcase Crankcase {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern AstoundSound AstoundSound {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern McDsp McDsp {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Izotope Izotope {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern SCE SCE {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Auro Auro {  [MethodImpl(MethodImplOptions.InternalCall)] get;  [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
