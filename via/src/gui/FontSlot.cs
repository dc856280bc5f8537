/*
 * Native-mapped enum of eight font slots; Number and PanelNumber are numbered after Max (8).
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum FontSlot : int {
    Slot0 = 0,
    Slot1 = 1,
    Slot2 = 2,
    Slot3 = 3,
    Slot4 = 4,
    Slot5 = 5,
    Slot6 = 6,
    Slot7 = 7,
    Max = 8,
    Number = 9,
    PanelNumber = 10,
}
