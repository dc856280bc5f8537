/*
 * Lists general EM sound-effect trigger IDs as uint constants: automatic cloth movement sounds,
 * motion whooshes for limbs and flight, grab and catch movements, and a stop/start pair. The class
 * holds no state and no methods, so callers only read these values.
 */
namespace app.wwise
{
  internal class TRIGGER_SND_EVENTLIST_EM_SE_GENERAL : TRIGGER_BASE
  {
    /// <summary>
    /// Several values here, such as 4022135067 and 4292374704, exceed int.MaxValue (2147483647), so
    /// they must stay uint and wrap to negative numbers if cast to int.
    /// </summary>
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SILENCE = 3542504560;
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_CROSS_LEG = 576503695;
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_LIFTING_KNEE = 682448458;
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_ARM = 4022135067;
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_SHOULDER = 463657955;
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_ARM = 1518830334;
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_SHOULDER = 1891297830;
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_HARD = 1293716172;
    public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_SMALL = 202876877;
    public const uint SND_MOT_EM_SE_WHOOSH_FLYING = 2495643969;
    public const uint SND_MOT_EM_SE_WHOOSH_SCRUB_CLOTH = 574092518;
    public const uint SND_MOT_EM_SE_WHOOSH_SWING_ARM_L = 4292374704;
    public const uint SND_MOT_EM_SE_WHOOSH_SWING_ARM_R = 3265406483;
    public const uint SND_MOT_EM_SE_WHOOSH_SWING_LEG_L = 4129141249;
    public const uint SND_MOT_EM_SE_WHOOSH_SWING_LEG_R = 460388803;
    public const uint SND_MOT_EM_SE_MVMT_CLOTH_DODGE = 242364298;
    public const uint SND_MOT_EM_SE_MVMT_HAND_CATCH = 1250037231;
    public const uint SND_MOT_EM_SE_MVMT_BODY_GRAB_L = 3557825581;
    public const uint SND_MOT_EM_SE_MVMT_BODY_GRAB_R = 195485060;
    public const uint SND_MOT_EM_SE_MVMT_BODY_SQUEEZE = 1991124902;
    /// <summary>
    /// SOUND_STOP is declared before SOUND_START; the two are independent constants with distinct
    /// values, so the order carries no meaning.
    /// </summary>
    public const uint SND_MOT_EM_SE_SOUND_STOP = 3177711200;
    public const uint SND_MOT_EM_SE_SOUND_START = 780671150;
  }
}
