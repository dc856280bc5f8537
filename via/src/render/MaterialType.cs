/*
 * Holds one member, Dummy, which is 0, the enum's default value.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum MaterialType
{
    Dummy = 0
}

}
