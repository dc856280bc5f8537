/*
 * Distortion side is None (0), Left (1) or Right (2).
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum DistortionType
{
    None = 0,
    Left,
    Right
}

}
