using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum DecalReciveMode
{
    /// <summary>
    /// Zero is Automatic, so an unset value behaves as automatic.
    /// </summary>
    Automatic = 0,
    Enable,
    Disable,
    /// <summary>
    /// Receives the decals of Havok-driven objects.
    /// </summary>
    DecalForHavok
}

}
