/*
 * Declares a native render entity type that adds no members to RenderEntity.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render {
    [NativeType]
    public class Stars : RenderEntity {
    }
}
