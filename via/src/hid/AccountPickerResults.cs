/*
 * Native-mapped enum of account picker outcomes: Null, Completed or Failed.
 */
namespace via.hid;

using via.attribute;

[NativeType]
public enum AccountPickerResults : int {
    Null = 0,
    Completed = 1,
    Failed = 2,
}
