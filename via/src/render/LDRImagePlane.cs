/*
 * LDR stage that blends a coloured plane over the image. It has a native blend type method pair, a
 * colour, two level floats and a reset that takes a Size.
 */
namespace via.render
{
    using System;
    using System.Runtime.CompilerServices;

    using via;
    using via.attribute;

    [NativeType]
    public class LDRImagePlane : LDRPath
    {
        [MethodImpl(MethodImplOptions.InternalCall)] public extern BlendType getBlendType();
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void reset(Size size);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setBlendType(BlendType v);
        public extern Color Color { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Single LevelRate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Single LevelRange { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Overlay is 0, so it is the default; Max takes 1 by implicit numbering.
        /// </summary>
        [NativeType]
        public enum BlendType { Overlay, Max }
    }
}
