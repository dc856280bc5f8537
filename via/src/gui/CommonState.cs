/*
 * Native-mapped enum of GUI element states; MouseOver, Normal and Pushed are numbered after Max
 * (13), so Max is not the largest value.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum CommonState : int {
    Default = 0,
    Focus = 1,
    Select = 2,
    Unfocus = 3,
    Disable = 4,
    DisableFocus = 5,
    DisableSelect = 6,
    DisableUnfocus = 7,
    FadeIn = 8,
    FadeOut = 9,
    Decide = 10,
    PlusInput = 11,
    MinusInput = 12,
    Max = 13,
    MouseOver = 14,
    Normal = 15,
    Pushed = 16,
}
