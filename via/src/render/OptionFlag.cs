using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum OptionFlag
{
    /// <summary>
    /// OptionFlag values are bit flags and may be combined.
    /// </summary>
    None = 0x0,
    TextureCube = 0x4,
    DrawIndirectArgs = 0x10,
    BufferAllowRawViews = 0x20,
    BufferStructured = 0x40,
    /// <summary>
    /// DX11Mask covers the low byte; HTile and NoShadowCopy lie above it.
    /// </summary>
    DX11Mask = 0xFF,
    HTile = 0x100,
    NoShadowCopy = 0x200
}

}
