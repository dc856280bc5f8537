/*
 * Values are sizes that double from 128 to 4096, and Resolution256 is an alias of Low, both 256.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum ShadowResolution
{
    Lowest = 128,
    Low = 256,
    Normal = 512,
    High = 1024,
    Highest = 2048,
    Ultra = 4096,
    Resolution256 = Low,
}

}
