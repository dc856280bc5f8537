/*
 * Map access is WriteDiscard (0) or Read (1).
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum MapType
{
    WriteDiscard = 0,
    Read
}

}
