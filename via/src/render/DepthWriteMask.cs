/*
 * Depth write mask is Zero (0) or All (1), and Num is 2.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum DepthWriteMask
{
    Zero = 0,
    All,
    Num
}

}
