/*
 * Mesh index width is 16-bit (0) or 32-bit (1).
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum MeshIndexFormat
{
    MeshIndexFormat_16 = 0,
    MeshIndexFormat_32
}

}
