/*
 * Native-mapped enum of resolution scale modes: None, Stretch, FitSmallRatioAxis or
 * FitLargeRatioAxis.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum ResolutionAdjustScale : int {
    None = 0,
    Stretch = 1,
    FitSmallRatioAxis = 2,
    FitLargeRatioAxis = 3,
    Max = 4,
}
