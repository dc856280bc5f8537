/*
 * Native-mapped enum of fade phases In, Wait, Out, Invisible and End, plus black-end variants.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum FadeMode : int {
    In = 0,
    Wait = 1,
    Out = 2,
    Invisible = 3,
    End = 4,
    FadeInBlackEnd = 5,
    FadeOutBlackEnd = 6,
}
