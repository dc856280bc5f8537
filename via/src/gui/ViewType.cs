/*
 * Native-mapped enum of GUI view spaces: Screen, World, OVERLAY or UI3D.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum ViewType : int {
    Screen = 0,
    World = 1,
    OVERLAY = 2,
    UI3D = 3,
}
