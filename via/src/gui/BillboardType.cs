/*
 * Native-mapped enum of billboard orientation: None, XYZ_Axis or Y_Axis only.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum BillboardType : int {
    None = 0,
    XYZ_Axis = 1,
    Y_Axis = 2,
}
