/*
 * Native-mapped enum of font kinds: Unknown, Outline or Texture.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum FontType : int {
    Unknown = 0,
    Outline = 1,
    Texture = 2,
}
