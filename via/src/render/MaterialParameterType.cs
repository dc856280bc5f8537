/*
 * Parameter value types: scalars and vectors take 0 to 5, and Texture is 6.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum MaterialParameterType
{
    Bool = 0,
    Int,
    Float,
    Float2,
    Float3,
    Float4,
    Texture
}

}
