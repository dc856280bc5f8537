/*
 * Native-mapped enum of four screen camera numbers, with Max four.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum ScreenCameraNo : int {
    No0 = 0,
    No1 = 1,
    No2 = 2,
    No3 = 3,
    Max = 4,
}
