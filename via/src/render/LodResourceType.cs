/*
 * Resource scope is Global (0), Local (1) or Unknown (2).
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum LodResourceType
{
    Global,
    Local,
    Unknown
}

}
