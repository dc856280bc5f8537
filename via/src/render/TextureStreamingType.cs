/*
 * Streaming kinds: None (0), Streaming (1) and HighMap (2).
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum TextureStreamingType
{
    None = 0,
    Streaming,
    HighMap
}

}
