/*
 * Native-mapped enum of font coloring, either Fill or Vertical.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum FontColorType : int {
    Fill = 0,
    Vertical = 1,
}
