/*
 * Native-mapped enum of two sub-font numbers, with Max two.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum SubFontNo : int {
    No0 = 0,
    No1 = 1,
    Max = 2,
}
