/*
 * Index element width is U16 (0) or U32 (1).
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum IndexBufferFormat
{
    U16 = 0,
    U32
}

}
