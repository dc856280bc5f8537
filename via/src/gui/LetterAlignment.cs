/*
 * Native-mapped enum of text alignment packed like ControlPoint, horizontal + 4 × vertical, with
 * Baseline as vertical 3 (CenterBaseline 13 = 1 + 12); CenterLeft, CenterRight and Justification
 * take 15 to 17.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum LetterAlignment : int {
    LeftTop = 0,
    LeftCenter = 4,
    LeftBottom = 8,
    LeftBaseline = 12,
    CenterTop = 1,
    CenterCenter = 5,
    CenterBottom = 9,
    CenterBaseline = 13,
    RightTop = 2,
    RightCenter = 6,
    RightBottom = 10,
    RightBaseline = 14,
    CenterLeft = 15,
    CenterRight = 16,
    Justification = 17,
}
