/*
 * Levels run from Highest (0) down to Lowest (4), with Level5 set explicitly to 5.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
[NativeType]
public enum LightImportantLevel
{
    Highest = 0,
    High,
    Normal,
    Low,
    Lowest,
    Level5 = 5,
}

}
