/*
 * Native-mapped enum of user parameter value types: Int, Float or String.
 */
namespace via.gui;

using System;
using via;
using via.attribute;

[NativeType]
public enum UserParamType : int {
    Int = 0,
    Float = 1,
    String = 2,
}
