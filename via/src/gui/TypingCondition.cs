/*
 * Native-mapped enum of typing progress: Update, Pause or End.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum TypingCondition : int {
    Update = 0,
    Pause = 1,
    End = 2,
}
