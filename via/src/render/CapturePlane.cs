/*
 * Rendering component with an Enabled flag, segment count, colour and intensity, plus native
 * capture and reset calls. Every member goes straight to the native side.
 */
namespace via.render
{
    using System;
    using System.Runtime.CompilerServices;

    using via;
    using via.attribute;

    [NativeType]
    public class CapturePlane : Component
    {
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void capture();
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void reset();
        public extern Boolean Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Unsigned, so negative segment counts cannot be passed in.
        /// </summary>
        public extern UInt32 Segment { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Color Color { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Single Intensity { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
