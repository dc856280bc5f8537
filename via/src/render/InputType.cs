/*
 * Input kinds run from 0 to 4, and Max (5) sits one past DynamicTex2.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum InputType
{
    Static = 0,
    Dynamic,
    PreTransform,
    StaticTex2,
    DynamicTex2,
    Max
}

}
