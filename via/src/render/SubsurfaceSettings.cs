/*
 * Declares a native subsurface settings component with no members of its own, offering only what
 * Component provides.
 */
using System.Runtime.CompilerServices;

namespace via.render {
[via.attribute.NativeType]
public class SubsurfaceSettings : Component
{
};

}
