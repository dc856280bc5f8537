/*
 * Native-mapped enum choosing alpha or additive blending for GUI drawing.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum BlendType : int {
    Alpha = 0,
    Add = 1,
}
