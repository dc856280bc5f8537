/*
 * Ordered debug severity levels, from None at 0 up to Level2 at 2.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum DebugSeverity
{
    None = 0,
    Level1,
    Level2
}

}
