/*
 * Sampler presets are laid out as filter by address mode: for each filter, Wrap, Clamp, Border and
 * Mirror follow in that order. So the Bilinear presets start at 4 and Anisotropic16Wrap is 24.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum SamplerType
{
    PointWrap = 0,
    PointClamp,
    PointBorder,
    PointMirror,
    BilinearWrap,
    BilinearClamp,
    BilinearBorder,
    BilinearMirror,
    TrilinearWrap,
    TrilinearClamp,
    TrilinearBorder,
    TrilinearMirror,
    Anisotropic2Wrap,
    Anisotropic2Clamp,
    Anisotropic2Border,
    Anisotropic2Mirror,
    Anisotropic4Wrap,
    Anisotropic4Clamp,
    Anisotropic4Border,
    Anisotropic4Mirror,
    Anisotropic8Wrap,
    Anisotropic8Clamp,
    Anisotropic8Border,
    Anisotropic8Mirror,
    Anisotropic16Wrap,
    Anisotropic16Clamp,
    Anisotropic16Border,
    Anisotropic16Mirror,
    PointCompare,
    LinearCompare,
    /// <summary>
    /// Max is 30, the count of entries before it, and the Automatic entries after it start at 31.
    /// </summary>
    Max,
    AutomaticWrap,
    AutomaticClamp,
    AutomaticBorder,
    AutomaticMirror
}

}
