/*
 * Native-mapped enum of vertical anchor indices; ControlPoint adds four times this value.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum ControlPointV : int {
    Top = 0,
    Center = 1,
    Bottom = 2,
}
