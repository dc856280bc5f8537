/*
 * Native-mapped enum of vertical page alignment: Top, Center or Bottom.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum PageAlignmentV : int {
    Top = 0,
    Center = 1,
    Bottom = 2,
}
