/*
 * Lists the UInt32 trigger IDs for EM3100 voice sounds as named constants. First comes a block
 * whose names carry only the shared EM_V prefix, then EM3100-specific breaths, coughs, rushes,
 * bughole, crawl and grapple entries, and last two IDs kept under an Obsolete mark. Like the
 * sound-effect list beside it, the class holds no state and no methods, and callers use the values
 * by name.
 */
using System;

namespace app.wwise
{
  /// <summary>
  /// Each constant is implicitly static, so the IDs are read as TRIGGER_SND_EVENTLIST_EM3100_V.NAME
  /// without creating an instance.
  /// </summary>
  internal class TRIGGER_SND_EVENTLIST_EM3100_V : TRIGGER_BASE
  {
    /// <summary>
    /// The eighteen constants down to SND_MOT_EM_V_THREAT have names without 3100 in them; the
    /// EM3100-specific voice entries start right after it.
    /// </summary>
    public const UInt32 SND_MOT_EM_V_APPEAR = 1081044670U;
    public const UInt32 SND_MOT_EM_V_ATK_M = 2397239209U;
    public const UInt32 SND_MOT_EM_V_ATK_MELEE = 1175251452U;
    public const UInt32 SND_MOT_EM_V_ATK_S = 1197911413U;
    public const UInt32 SND_MOT_EM_V_ATK_WP = 143012688U;
    /// <summary>
    /// SND_DF_EM_V_BREATH and SND_DF_EM_V_BREATH_END are the only SND_DF entries in this list, and
    /// they sit next to each other. Every other ID here uses the SND_MOT prefix.
    /// </summary>
    public const UInt32 SND_DF_EM_V_BREATH = 2423816517U;
    public const UInt32 SND_DF_EM_V_BREATH_END = 3002442611U;
    public const UInt32 SND_MOT_EM_V_BREATH_GASP = 7549795U;
    public const UInt32 SND_MOT_EM_V_DIE = 463476318U;
    public const UInt32 SND_MOT_EM_V_DMG_EFFORT = 3222350787U;
    public const UInt32 SND_MOT_EM_V_DMG_L = 1878037351U;
    public const UInt32 SND_MOT_EM_V_DMG_M = 1880874524U;
    public const UInt32 SND_MOT_EM_V_DMG_S = 1760641331U;
    public const UInt32 SND_MOT_EM_V_ESCAPE = 986052160U;
    public const UInt32 SND_MOT_EM_V_IDLE = 555698795U;
    public const UInt32 SND_MOT_EM_V_LAUGH = 1803821110U;
    public const UInt32 SND_MOT_EM_V_MOVE_EFFORT = 492466789U;
    public const UInt32 SND_MOT_EM_V_THREAT = 515422736U;
    /// <summary>
    /// Numbered families such as OFFENCE_01 to _05, DEAD_CRAWL_01 to _07 and GRAPPLE2_01 to _03 use
    /// two-digit suffixes, while PRE_RUSH_A to _D uses letters. Each variant is its own constant
    /// with an unrelated value (3128606606 for OFFENCE_01, 1755452930 for _02), so the next variant
    /// cannot be worked out from the previous one's value.
    /// </summary>
    public const UInt32 SND_MOT_EM3100_V_ATTACK_OFFENCE_01 = 3128606606U;
    public const UInt32 SND_MOT_EM3100_V_ATTACK_OFFENCE_02 = 1755452930U;
    public const UInt32 SND_MOT_EM3100_V_ATTACK_OFFENCE_03 = 800220314U;
    public const UInt32 SND_MOT_EM3100_V_ATTACK_OFFENCE_04 = 3527289648U;
    public const UInt32 SND_MOT_EM3100_V_ATTACK_OFFENCE_05 = 1517106737U;
    public const UInt32 SND_MOT_EM3100_V_BREATH_EXCITE = 1716841822U;
    public const UInt32 SND_MOT_EM3100_V_COUGH_L = 1209620401U;
    public const UInt32 SND_MOT_EM3100_V_COUGH_M = 518827305U;
    public const UInt32 SND_MOT_EM3100_V_COUGH_S = 1853995592U;
    public const UInt32 SND_MOT_EM3100_V_COUGH_FINISH = 2273139951U;
    public const UInt32 SND_MOT_EM3100_V_SUSPITION = 3884784653U;
    public const UInt32 SND_MOT_EM3100_V_BREATH_ADD = 3350567018U;
    public const UInt32 SND_MOT_EM3100_V_IRRITATE_S = 2028478916U;
    public const UInt32 SND_MOT_EM3100_V_IRRITATE_SUCK = 3443185062U;
    public const UInt32 SND_MOT_EM3100_V_MOVE_EFFORT_S = 1442669389U;
    public const UInt32 SND_MOT_EM3100_V_BREATH_EXCITE_A = 3232085140U;
    public const UInt32 SND_MOT_EM3100_V_BREATH_EXCITE_B = 2082338943U;
    public const UInt32 SND_MOT_EM3100_V_INSANE_A = 823122852U;
    public const UInt32 SND_MOT_EM3100_V_INSANE_B = 3867468383U;
    public const UInt32 SND_MOT_EM3100_V_BUGHOLE_DEATH_A = 3429044925U;
    public const UInt32 SND_MOT_EM3100_V_BUGHOLE_DEATH_B = 3205297255U;
    public const UInt32 SND_MOT_EM3100_V_BUGHOLE_DROP = 123578965U;
    public const UInt32 SND_MOT_EM3100_V_BUGHOLE_PRE_DROP = 1978566151U;
    public const UInt32 SND_MOT_EM3100_V_BUGHOLE_UNBALANCE = 1842340053U;
    public const UInt32 SND_MOT_EM3100_V_PRE_RUSH_A = 3898300047U;
    public const UInt32 SND_MOT_EM3100_V_PRE_RUSH_B = 87757458U;
    public const UInt32 SND_MOT_EM3100_V_PRE_RUSH_C = 2021577257U;
    public const UInt32 SND_MOT_EM3100_V_PRE_RUSH_D = 4045125848U;
    public const UInt32 SND_MOT_EM3100_V_RUSH = 3539077530U;
    public const UInt32 SND_MOT_EM3100_V_SIGN = 829221144U;
    public const UInt32 SND_MOT_EM3100_V_STRANGE = 2567395646U;
    public const UInt32 SND_MOT_EM3100_V_IRRITATE_L = 156925086U;
    public const UInt32 SND_MOT_EM3100_V_INSANE_FIRST = 1639486783U;
    public const UInt32 SND_MOT_EM3100_V_BUGINSTRUCT_FIRST = 3143924730U;
    public const UInt32 SND_MOT_EM3100_V_BUGINSTRUCT_SECOND = 2071973589U;
    public const UInt32 SND_MOT_EM3100_V_BUGINSTRUCT_END = 320214094U;
    public const UInt32 SND_MOT_EM3100_V_DEAD_CRAWL_01 = 2489561411U;
    public const UInt32 SND_MOT_EM3100_V_DEAD_CRAWL_02 = 4007615399U;
    public const UInt32 SND_MOT_EM3100_V_DEAD_CRAWL_03 = 1165498976U;
    public const UInt32 SND_MOT_EM3100_V_DEAD_CRAWL_04 = 1157309027U;
    public const UInt32 SND_MOT_EM3100_V_DEAD_CRAWL_05 = 1502323570U;
    public const UInt32 SND_MOT_EM3100_V_DEAD_CRAWL_06 = 1895912796U;
    public const UInt32 SND_MOT_EM3100_V_DEAD_CRAWL_07 = 332724330U;
    public const UInt32 SND_MOT_EM3100_V_GRAPPLE2_01 = 4173032269U;
    public const UInt32 SND_MOT_EM3100_V_GRAPPLE2_02 = 1530514384U;
    public const UInt32 SND_MOT_EM3100_V_GRAPPLE2_03 = 2444962706U;

    /// <summary>
    /// Both IDs below are marked Obsolete without the error flag, so references still build but are
    /// flagged with an obsolete warning. The second name lacks the _V_ segment used by the rest of
    /// the list.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const UInt32 SND_MOT_EM3100_V_ENDURE = 1412204924U;

    [Obsolete("この Trigger ID は削除予定です")]
    public const UInt32 SND_MOT_EM3100_SHOUT = 224068777U;
  }
}
