/*
 * Native-mapped enum of glyph atlas sizes; each step doubles one side, width then height in turn.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum GlyphAtlasSize : int {
    Size512x512 = 0,
    Size1024x512 = 1,
    Size1024x1024 = 2,
    Size2048x1024 = 3,
    Size2048x2048 = 4,
    Size4096x2048 = 5,
    Size4096x4096 = 6,
}
