/*
 * Native-mapped enum of when an adjustment applies: Always, Expanding or Shrinking.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum ResolutionAdjustCondition : int {
    Always = 0,
    Expanding = 1,
    Shrinking = 2,
    Max = 3,
}
