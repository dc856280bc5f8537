/*
 * Named integer priorities: fourteen negative values from -120 up to -3 and twelve positive values
 * from 10 up to 120. No two constants share a value.
 */
namespace app;

public static class DebugUpdateOrder
{
    public const int DebugBefore00 = -120;
    public const int DebugBefore01 = -110;
    public const int DebugBefore02 = -100;
    public const int DebugBefore03 = -90;
    public const int DebugBefore04 = -80;
    public const int DebugBefore05 = -70;
    public const int DebugBefore06 = -60;
    public const int DebugBefore07 = -50;
    public const int DebugBefore08 = -40;
    public const int DebugBefore09 = -30;
    public const int DebugBefore10 = -20;
    public const int DebugBefore11 = -10;
    /// <summary>
    /// The step shrinks here, from ten to five and then two, so -5 and -3 both fall between
    /// DebugBefore11 and zero.
    /// </summary>
    public const int DebugBefore12 = -5;
    public const int DebugBefore13 = -3;

    public const int DebugAfter00 = 10;
    public const int DebugAfter01 = 20;
    public const int DebugAfter02 = 30;
    public const int DebugAfter03 = 40;
    public const int DebugAfter04 = 50;
    public const int DebugAfter05 = 60;
    public const int DebugAfter06 = 70;
    public const int DebugAfter07 = 80;
    public const int DebugAfter08 = 90;
    public const int DebugAfter09 = 100;
    public const int DebugAfter10 = 110;
    public const int DebugAfter11 = 120;
}
