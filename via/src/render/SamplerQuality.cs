/*
 * Filtering quality, ordered from Bilinear (0) up to Anisotropic16 (5).
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum SamplerQuality
{
    Bilinear = 0,
    Trilinear,
    Anisotropic2,
    Anisotropic4,
    Anisotropic8,
    Anisotropic16
}

}
