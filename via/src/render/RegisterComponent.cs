/*
 * Register component types: Unknown (0), Uint32, Sint32 and Float32 (3).
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum RegisterComponent
{
    Unknown = 0,
    Uint32,
    Sint32,
    Float32
}

}
