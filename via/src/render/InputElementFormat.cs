/*
 * Vertex input element formats are numbered 0 through 16 in declaration order, from Float1 to
 * Int4. Inserting or reordering an entry shifts every later value.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum InputElementFormat
{
    Float1 = 0,
    Float2,
    Float3,
    Float4,
    Half2,
    Half4,
    UByte4,
    Byte4,
    NormUByte4,
    NormByte4,
    UShort4,
    Short4,
    UShort2,
    Short2,
    NormUDec3,
    UDec3,
    Int4
}

}
