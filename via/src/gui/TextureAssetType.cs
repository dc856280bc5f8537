/*
 * Native-mapped enum of texture asset kinds: UVSequence or Texture.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum TextureAssetType : int {
    UVSequence = 0,
    Texture = 1,
}
