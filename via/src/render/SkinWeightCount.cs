/*
 * SkinWeightCount_4 is 0 and SkinWeightCount_8 is 1, so the enum value is not the count itself.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum SkinWeightCount
{
    SkinWeightCount_4 = 0,
    SkinWeightCount_8
}

}
