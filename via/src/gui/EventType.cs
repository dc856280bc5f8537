/*
 * Native-mapped enum of GUI event kinds, Unknown or EndFrame.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum EventType : int {
    Unknown = 0,
    EndFrame = 1,
}
