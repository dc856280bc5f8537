/*
 * Native-mapped enum of mask modes: Keep, Default, Reverse, Disable or ApplyToParent.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum MaskMode : int {
    Keep = 0,
    Default = 1,
    Reverse = 2,
    Disable = 3,
    ApplyToParent = 4,
}
