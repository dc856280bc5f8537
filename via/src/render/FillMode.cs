/*
 * Fill modes start at 1, so Num (3) sits one past Solid.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum FillMode
{
    Wireframe = 1,
    Solid,
    Num
}

}
