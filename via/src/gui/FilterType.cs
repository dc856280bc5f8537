/*
 * Native-mapped enum of GUI filter effects: None, Blur or Glass.
 */
namespace via.gui;

using via;
using via.attribute;

[NativeType]
public enum FilterType : int {
    None = 0,
    Blur = 1,
    Glass = 2,
}
