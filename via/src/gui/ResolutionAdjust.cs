/*
 * Native-mapped enum joining a ResolutionAdjustScale and a ResolutionAdjustCondition as 3 × (scale
 * − 1) + condition, e.g. FitLargeRatioAxisShrinking 8 = 3 × 2 + 2; None follows at 9.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum ResolutionAdjust : int {
    StretchAlways = 0,
    StretchExpanding = 1,
    StretchShrinking = 2,
    FitSmallRatioAxisAlways = 3,
    FitSmallRatioAxisExpanding = 4,
    FitSmallRatioAxisShrinking = 5,
    FitLargeRatioAxisAlways = 6,
    FitLargeRatioAxisExpanding = 7,
    FitLargeRatioAxisShrinking = 8,
    None = 9,
    Max = 10,
}
