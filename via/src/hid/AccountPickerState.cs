/*
 * Native-mapped enum of account picker state: Null, Idle or Executing.
 */
namespace via.hid;

using via.attribute;

[NativeType]
public enum AccountPickerState : int {
    Null = 0,
    Idle = 1,
    Executing = 2,
}
