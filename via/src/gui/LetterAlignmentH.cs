/*
 * Native-mapped enum of horizontal letter alignment: Left, Center or Right.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum LetterAlignmentH : int {
    Left = 0,
    Center = 1,
    Right = 2,
}
