/*
 * Rendering component that exposes settings for an alpha anti-aliasing pass, all bound to native
 * internal calls. The technique is selected from the nested AntialiasingMethod enum through a
 * get/set method pair instead of a property. The tuning values are float properties with no
 * managed range check.
 */
namespace via.render
{
    using System;
    using System.Runtime.CompilerServices;

    using via;
    using via.attribute;

    [NativeType]
    public class AlphaAA : Component
    {
        [MethodImpl(MethodImplOptions.InternalCall)] public extern AntialiasingMethod getAntialiasingMethod();
        /// <summary>
        /// Takes a Rect, unlike the LDR stages in this namespace, which reset with a Size.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void reset(Rect rect);
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void setAntialiasingMethod(AntialiasingMethod value);
        public extern Boolean Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Boolean AlphaTestOnly { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Single Threshold { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Single MaxSearchSteps { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Single MaxDiagSearchSteps { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern Single CornerRounding { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Values follow declaration order: FXAA is 0, SMAA1x is 1 and SMAAT2x is 2. That makes
        /// FXAA what default(AntialiasingMethod) yields.
        /// </summary>
        [NativeType]
        public enum AntialiasingMethod { FXAA, SMAA1x, SMAAT2x }
    }
}
