/*
 * Holds general EM voice trigger IDs as uint constants, split into a DF-prefixed breath pair and
 * MOT-prefixed motion voices for appearing, attacks, breathing, damage, death, escape, idle,
 * laughter, effort and threat.
 */
namespace app.wwise
{
  internal class TRIGGER_SND_EVENTLIST_EM_V_GENERAL : TRIGGER_BASE
  {
    /// <summary>
    /// SND_DF_EM_V_BREATH and SND_MOT_EM_V_BREATH carry different values (2423816517 against
    /// 818141907), as do the two BREATH_END IDs, so the prefix decides which event a caller gets.
    /// </summary>
    public const uint SND_DF_EM_V_BREATH = 2423816517;
    public const uint SND_DF_EM_V_BREATH_END = 3002442611;
    public const uint SND_MOT_EM_V_APPEAR = 1081044670;
    public const uint SND_MOT_EM_V_ATK_M = 2397239209;
    public const uint SND_MOT_EM_V_ATK_MELEE = 1175251452;
    public const uint SND_MOT_EM_V_ATK_S = 1197911413;
    public const uint SND_MOT_EM_V_ATK_SHORT = 2591525045;
    public const uint SND_MOT_EM_V_ATK_WP = 143012688;
    public const uint SND_MOT_EM_V_BREATH = 818141907;
    public const uint SND_MOT_EM_V_BREATH_END = 1290129710;
    public const uint SND_MOT_EM_V_BREATH_GASP = 7549795;
    public const uint SND_MOT_EM_V_DIE = 463476318;
    public const uint SND_MOT_EM_V_DMG = 3337406399;
    public const uint SND_MOT_EM_V_DMG_EFFORT = 3222350787;
    public const uint SND_MOT_EM_V_DMG_L = 1878037351;
    public const uint SND_MOT_EM_V_DMG_S = 1760641331;
    public const uint SND_MOT_EM_V_ESCAPE = 986052160;
    public const uint SND_MOT_EM_V_IDLE = 555698795;
    public const uint SND_MOT_EM_V_LAUGH = 1803821110;
    public const uint SND_MOT_EM_V_MOVE_EFFORT = 492466789;
    public const uint SND_MOT_EM_V_THREAT = 515422736;
  }
}
