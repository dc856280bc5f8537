/*
 * Defines the chapter 0 environment sound IDs as uint constants, mostly in pairs where a
 * SND_COL_ENV_ ID is followed by a SND_COL_STOP_ENV_ ID for the same sound. Alarm, ambience,
 * metal-creak loops, ship movement and storm layers come first as such pairs, then single IDs for
 * room ambience, mold flow and wave hits, then four obsolete IDs. System is imported for the
 * Obsolete attribute.
 */
using System;

namespace app.wwise
{
  internal class TRIGGER_SND_EVENTLIST_ENV_CHAPTER0 : TRIGGER_BASE
  {
    /// <summary>
    /// A start ID and its stop ID are unrelated numbers, here 2107118313 and 2294548919, so a stop
    /// value cannot be worked out from its start and both must be kept.
    /// </summary>
    public const uint SND_COL_ENV_POS_C0_EMERGENCY_ALARM = 2107118313;
    public const uint SND_COL_STOP_ENV_POS_C0_EMERGENCY_ALARM = 2294548919;
    public const uint SND_COL_ENV_AMB_C0_EERIE = 2790815471;
    public const uint SND_COL_STOP_ENV_AMB_C0_EERIE = 349666726;
    public const uint SND_COL_ENV_AMB_C0_INDOOR_BASE = 3501573816;
    public const uint SND_COL_STOP_ENV_AMB_C0_INDOOR_BASE = 2146305758;
    public const uint SND_COL_ENV_AMB_C0_INDOOR_ROOM_SILENT_LP = 1372199605;
    public const uint SND_COL_STOP_ENV_AMB_C0_INDOOR_ROOM_SILENT_LP = 1569296870;
    public const uint SND_COL_ENV_LAY_C0_METAL_CREAKS_A_LP = 4247275443;
    public const uint SND_COL_STOP_ENV_LAY_C0_METAL_CREAKS_A_LP = 930241395;
    public const uint SND_COL_ENV_LAY_C0_METAL_CREAKS_B_LP = 3536360994;
    public const uint SND_COL_STOP_ENV_LAY_C0_METAL_CREAKS_B_LP = 550947153;
    public const uint SND_COL_ENV_LAY_C0_METAL_CREAKS_C_LP = 9874736;
    public const uint SND_COL_STOP_ENV_LAY_C0_METAL_CREAKS_C_LP = 3099372725;
    public const uint SND_COL_ENV_LAY_C0_METAL_CREAKS_D_LP = 2536616474;
    public const uint SND_COL_STOP_ENV_LAY_C0_METAL_CREAKS_D_LP = 916672141;
    public const uint SND_COL_ENV_LAY_C0_SHIP_MOVE = 2825005648;
    public const uint SND_COL_STOP_ENV_LAY_C0_SHIP_MOVE = 1937024093;
    public const uint SND_COL_ENV_LAY_C0_SHIP_STORM = 1136171603;
    public const uint SND_COL_STOP_ENV_LAY_C0_SHIP_STORM = 4175404593;
    public const uint SND_COL_ENV_POS_C0_SHIP_WINDOW_STORM = 3239297;
    public const uint SND_COL_STOP_ENV_POS_C0_SHIP_WINDOW_STORM = 351165695;
    /// <summary>
    /// From here to the Obsolete block no SND_COL_STOP_ partner is declared; the mold-flow
    /// positions run B to E and then A, which has no effect since each constant stands alone.
    /// </summary>
    public const uint SND_COL_ENV_AMB_C0_ROOM_A = 3512666479;
    public const uint SND_COL_ENV_POS_C0_MOLD_FLOWING_B = 2524295310;
    public const uint SND_COL_ENV_POS_C0_MOLD_FLOWING_C = 801801947;
    public const uint SND_COL_ENV_POS_C0_MOLD_FLOWING_D = 2740728210;
    public const uint SND_COL_ENV_POS_C0_MOLD_FLOWING_E = 2429961207;
    public const uint SND_COL_ENV_POS_C0_MOLD_FLOWING_A = 21597096;
    public const uint SND_COL_ENV_POS_C0_SHIP_WAVE_HIT_LP = 2055398878;
    public const uint SND_COL_ENV_LAY_C0_MOLD_FLOWING = 4294904595;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_COL_ENV_POS_C0_MOLD_SHOWER_DROP = 1521807956;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_COL_STOP_ENV_POS_C0_MOLD_SHOWER_DROP = 1571663468;
    /// <summary>
    /// SND_COL_ENV_LAY_SHIP_MOVE lacks the C0 part of its name and has a different value from
    /// SND_COL_ENV_LAY_C0_SHIP_MOVE (1922953182 against 2825005648); being obsolete, any use still
    /// compiles but raises a warning.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_COL_ENV_LAY_SHIP_MOVE = 1922953182;
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_COL_STOP_ENV_LAY_SHIP_MOVE = 2796327057;
  }
}
