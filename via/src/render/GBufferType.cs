/*
 * G-buffer categories run from 0 to 2, and MAX (3) equals their count.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum GBufferType
{
    Static = 0,
    Dynamic,
    Transparent,
    MAX
}

}
