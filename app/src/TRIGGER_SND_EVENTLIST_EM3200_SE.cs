/*
 * Gives names to 32 unsigned 32-bit constants in an internal class derived from TRIGGER_BASE, none
 * of them obsolete. Only via.wwise is imported, so adding an [Obsolete] attribute here would also
 * need a using for System, where that attribute lives.
 */
namespace app {
namespace wwise {
using via.wwise;

internal class TRIGGER_SND_EVENTLIST_EM3200_SE : TRIGGER_BASE
{
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SILENCE = 3542504560;

    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_CROSS_LEG = 576503695;

    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_LIFTING_KNEE = 682448458;

    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_ARM = 4022135067;

    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_SHOULDER = 463657955;

    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_ARM = 1518830334;

    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_SHOULDER = 1891297830;

    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_HARD = 1293716172;

    /// <summary>
    /// The EM3300 SE class also declares this name with the same value, 202876877. The two are
    /// separate members, so editing one leaves the other unchanged.
    /// </summary>
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_SMALL = 202876877;

    public const uint SND_MOT_SE_EVENT_EM3200_DOOR_ATTACK = 1421746080;

    /// <summary>
    /// The CATCH, CLOTH and KNOB names share the C03_E31_00 part, and CLOTH runs 01 to 11 without
    /// gaps. Each entry has its own value, not one derived from its suffix.
    /// </summary>
    public const uint SND_MOT_EVENT_C03_E31_00_EM3200_CATCH_01 = 1380325099;

    public const uint SND_MOT_EVENT_C03_E31_00_EM3200_CATCH_02 = 1846801257;

    public const uint SND_MOT_EVENT_C03_E31_00_EM3200_CLOTH_01 = 2521623894;

    public const uint SND_MOT_EVENT_C03_E31_00_EM3200_CLOTH_02 = 2253510230;

    public const uint SND_MOT_EVENT_C03_E31_00_EM3200_CLOTH_03 = 2399752540;

    public const uint SND_MOT_EVENT_C03_E31_00_EM3200_CLOTH_04 = 3570953355;

    public const uint SND_MOT_EVENT_C03_E31_00_EM3200_CLOTH_05 = 2467802106;

    public const uint SND_MOT_EVENT_C03_E31_00_EM3200_CLOTH_06 = 3247034088;

    public const uint SND_MOT_EVENT_C03_E31_00_EM3200_CLOTH_07 = 1053341530;

    public const uint SND_MOT_EVENT_C03_E31_00_EM3200_CLOTH_08 = 1004446787;

    public const uint SND_MOT_EVENT_C03_E31_00_EM3200_CLOTH_09 = 1800667487;

    public const uint SND_MOT_EVENT_C03_E31_00_EM3200_CLOTH_10 = 64364201;

    public const uint SND_MOT_EVENT_C03_E31_00_EM3200_CLOTH_11 = 2894307851;

    public const uint SND_MOT_EVENT_C03_E31_00_EM3200_KNOB_01 = 2336794682;

    /// <summary>
    /// DOOR 01 to 05 here fall under C03_E41_00. They are separate from the three SE_DOOR names
    /// below and the DOOR_ATTACK name above, and each holds a different value.
    /// </summary>
    public const uint SND_MOT_EVENT_C03_E41_00_EM3200_DOOR_01 = 890158474;

    public const uint SND_MOT_EVENT_C03_E41_00_EM3200_DOOR_02 = 1219239102;

    public const uint SND_MOT_EVENT_C03_E41_00_EM3200_DOOR_03 = 528641028;

    public const uint SND_MOT_EVENT_C03_E41_00_EM3200_DOOR_04 = 573819944;

    public const uint SND_MOT_EVENT_C03_E41_00_EM3200_DOOR_05 = 2233671836;

    public const uint SND_MOT_EVENT_CHP3_C03E31_00_EM3200_SE_DOOR1 = 4036028044;

    public const uint SND_MOT_EVENT_CHP3_C03E31_00_EM3200_SE_DOOR2 = 924565394;

    public const uint SND_MOT_EVENT_CHP3_C03E31_00_EM3200_SE_DOOR3 = 3489662011;
}
}
}
