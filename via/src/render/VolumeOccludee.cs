/*
 * Occludee component with a primary and an optional second oriented bounding box. Each box is
 * available both untransformed and transformed, and the second is switched by SecondVolumeEnabled.
 * Native calls compute a light OBB, reset and update the component, while VolumeNum and Culled are
 * read-only results.
 */
namespace via.render
{
    using System;
    using System.Runtime.CompilerServices;

    using via;
    using via.attribute;

    [NativeType]
    public class VolumeOccludee : Component
    {
        /// <summary>
        /// calculateLightOBB, reset and update take no arguments and return nothing. They act only
        /// on the component's own native state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void calculateLightOBB();
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void reset();
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void update();
        public extern Boolean Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean SecondVolumeEnabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Read-only. Managed code cannot set the number of volumes, only enable the second one.
        /// </summary>
        public extern UInt32 VolumeNum { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern Boolean TransformInherited { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The transformed boxes have setters as well as the local OBB and SecondOBB.
        /// </summary>
        public extern OBB TransformedOBB { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern OBB TransformedSecondOBB { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern OBB OBB { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern OBB SecondOBB { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Read-only result with no setter, unlike the flags around it.
        /// </summary>
        public extern Boolean Culled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Signed Int32, unlike the unsigned VolumeNum.
        /// </summary>
        public extern Int32 ObjectIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean DebugVolume { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
