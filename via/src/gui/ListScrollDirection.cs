/*
 * Native-mapped enum of list scroll direction; with None at zero, Prev and Next sit one above
 * ListInputDirection's values.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum ListScrollDirection : int {
    None = 0,
    Prev = 1,
    Next = 2,
}
