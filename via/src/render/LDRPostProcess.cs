/*
 * Component that groups the LDR stages. It holds lens distortion, film grain, colour correction,
 * colour deficiency simulation and image plane objects, each in its own settable property. So
 * stage objects can be read out, configured or replaced separately, and reset applies a Size
 * through a native call.
 */
namespace via.render
{
    using System;
    using System.Runtime.CompilerServices;

    using via;
    using via.attribute;

    [NativeType]
    public class LDRPostProcess : Component
    {
        [MethodImpl(MethodImplOptions.InternalCall)] public extern void reset(Size size);
        public extern Boolean Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Every stage property has a setter, so assigning replaces the stage object held natively
        /// instead of editing the current one.
        /// </summary>
        public extern LDRLensDistortion LensDistortion { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern LDRFilmGrain FilmGrain { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern LDRColorCorrect ColorCorrect { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern LDRColorDeficiencySimulation ColorDeficiencySimulation { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern LDRImagePlane ImagePlane { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
