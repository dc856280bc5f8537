/*
 * Native-mapped enum of horizontal page alignment: Left, Center or Right.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum PageAlignmentH : int {
    Left = 0,
    Center = 1,
    Right = 2,
}
