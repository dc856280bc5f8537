/*
 * Native-mapped enum of mask roles: Target, NonTarget or Mask.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum MaskType : int {
    Target = 0,
    NonTarget = 1,
    Mask = 2,
}
