/*
 * Face culling modes start at 1, so Num (4) sits one past Back.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum CullMode
{
    None = 1,
    Front,
    Back,
    Num
}

}
