/*
 * Picks between copying a whole resource (0) and copying a subresource region (1).
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum CopyType
{
    copyResource = 0,
    copySubresourceRegion = 1
}

}
