/*
 * Lumen (0) and Candela (1), plus CYCLE set explicitly to 2.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum LightPowerUnitType
{
    Lumen = 0,
    Candela,
    CYCLE = 2,
}

}
