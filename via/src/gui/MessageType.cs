/*
 * Native-mapped enum marking a message as Dynamic or Static.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum MessageType : int {
    Dynamic = 0,
    Static = 1,
}
