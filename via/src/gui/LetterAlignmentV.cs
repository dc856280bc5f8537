/*
 * Native-mapped enum of vertical letter alignment; Baseline is 3, giving LetterAlignment's 12 to
 * 14 row.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum LetterAlignmentV : int {
    Top = 0,
    Center = 1,
    Bottom = 2,
    Baseline = 3,
}
