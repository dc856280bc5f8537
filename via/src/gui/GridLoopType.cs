/*
 * Native-mapped enum of grid edge behavior: Clamp, Loop or Next.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum GridLoopType : int {
    Clamp = 0,
    Loop = 1,
    Next = 2,
}
