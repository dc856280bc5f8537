/*
 * Native-mapped enum of sampler modes; each bilinear value is its point counterpart plus 4.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum SamplerType : int {
    PointWrap = 0,
    PointClamp = 1,
    BilinearWrap = 4,
    BilinearClamp = 5,
}
