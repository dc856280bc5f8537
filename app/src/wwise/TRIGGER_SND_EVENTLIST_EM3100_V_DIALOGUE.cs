/*
 * Lists the UInt32 trigger IDs for twenty-five voice lines as PLAY_VOICE constants, with no other
 * members or logic. The last three digits of each name restart at 000 for each of the five middle
 * groups 010, 030, 040, 050 and 060.
 */
using System;

namespace app.wwise
{
  internal class TRIGGER_SND_EVENTLIST_EM3100_V_DIALOGUE : TRIGGER_BASE
  {
    /// <summary>
    /// No two values in this list are equal, so any value maps back to exactly one name here.
    /// Neighbouring indices are unrelated, as with 1944384624 for _000 and 1860235545 for _001.
    /// </summary>
    public const UInt32 PLAY_VOICE_S0320_010_000 = 1944384624U;
    public const UInt32 PLAY_VOICE_S0320_010_001 = 1860235545U;
    public const UInt32 PLAY_VOICE_S0320_010_002 = 3913954449U;
    public const UInt32 PLAY_VOICE_S0320_030_000 = 2343344192U;
    public const UInt32 PLAY_VOICE_S0320_030_001 = 1792048687U;
    public const UInt32 PLAY_VOICE_S0320_030_002 = 1051108906U;
    public const UInt32 PLAY_VOICE_S0320_030_003 = 895652395U;
    public const UInt32 PLAY_VOICE_S0320_030_004 = 105067622U;
    public const UInt32 PLAY_VOICE_S0320_030_005 = 887314424U;
    public const UInt32 PLAY_VOICE_S0320_030_006 = 1445638098U;
    public const UInt32 PLAY_VOICE_S0320_030_007 = 2872187223U;
    public const UInt32 PLAY_VOICE_S0320_040_000 = 4156839784U;
    public const UInt32 PLAY_VOICE_S0320_040_001 = 1256979860U;
    public const UInt32 PLAY_VOICE_S0320_040_002 = 3027829008U;
    public const UInt32 PLAY_VOICE_S0320_040_003 = 2938369376U;
    public const UInt32 PLAY_VOICE_S0320_040_004 = 3027583232U;
    public const UInt32 PLAY_VOICE_S0320_040_005 = 2035225491U;
    public const UInt32 PLAY_VOICE_S0320_050_000 = 2094127564U;
    public const UInt32 PLAY_VOICE_S0320_050_001 = 2999411436U;
    public const UInt32 PLAY_VOICE_S0320_050_002 = 1796855163U;
    public const UInt32 PLAY_VOICE_S0320_050_003 = 3982033438U;
    public const UInt32 PLAY_VOICE_S0320_050_004 = 3645528787U;
    public const UInt32 PLAY_VOICE_S0320_060_000 = 116354339U;
    public const UInt32 PLAY_VOICE_S0320_060_001 = 2473972323U;
    public const UInt32 PLAY_VOICE_S0320_060_002 = 1555833724U;
  }
}
