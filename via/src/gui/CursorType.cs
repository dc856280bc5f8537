/*
 * Native-mapped enum of cursor behavior, either Fix or Move.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum CursorType : int {
    Fix = 0,
    Move = 1,
}
