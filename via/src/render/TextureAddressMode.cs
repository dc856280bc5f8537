/*
 * Address modes start at 1, so Wrap is 1 and MirrorOnce is 5, and 0 names no member.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum TextureAddressMode
{
    TextureAddress_Wrap = 1,
    TextureAddress_Mirror,
    TextureAddress_Clamp,
    TextureAddress_Border,
    TextureAddress_MirrorOnce
}

}
