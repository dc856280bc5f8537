/*
 * Collects general MTF sound IDs as uint constants: body-fall variants, plain left/right
 * footsteps, crawl limb sounds, footstep and footstep-start pairs for EM2000, EM2100, EM3000 and
 * EM3100, and the shared SND_AUTO_EM_MTF_ set. Each value is a compile-time constant, so callers
 * get a changed value after a rebuild without any edit on their side.
 */
namespace app.wwise
{
  internal class TRIGGER_SND_EVENTLIST_EM_MTF_GENERAL : TRIGGER_BASE
  {
    public const uint MTF_EM_BODYFALL_BACKDOWN = 3633588353;
    public const uint MTF_EM_BODYFALL_FACEDOWN = 487500448;
    public const uint MTF_EM_BODYFALL_HIPDOWN = 3387327549;
    public const uint MTF_EM_BODYFALL_KNEEDOWN = 2950526115;
    public const uint MTF_EM_FS_L = 2813244627;
    public const uint MTF_EM_FS_R = 2059782772;
    public const uint TEST_SLIDE = 4217746558;
    public const uint SND_MOT_EM_CRAWL_BODY = 3615120196;
    public const uint SND_MOT_EM_CRAWL_ELBOW_L = 3915078167;
    public const uint SND_MOT_EM_CRAWL_ELBOW_R = 1272918081;
    public const uint SND_MOT_EM_CRAWL_LIE_PRONE_FOOT_L = 1379211156;
    public const uint SND_MOT_EM_CRAWL_LIE_PRONE_FOOT_R = 2932984695;
    public const uint SND_MOT_EM_CRAWL_SUPINE_FOOT_L = 2357320089;
    public const uint SND_MOT_EM_CRAWL_SUPINE_FOOT_R = 2002486789;
    /// <summary>
    /// Each model number gets four IDs: footstep and footstep-start for the left foot, then the
    /// same for the right; the order has no effect on the values, but keeping it makes a missing
    /// entry easy to spot.
    /// </summary>
    public const uint SND_AUTO_EM2000_FOOTSTEP_L = 2303393361;
    public const uint SND_AUTO_EM2000_FOOTSTEP_START_L = 1088833383;
    public const uint SND_AUTO_EM2000_FOOTSTEP_R = 2033029470;
    public const uint SND_AUTO_EM2000_FOOTSTEP_START_R = 4199486788;
    public const uint SND_AUTO_EM2100_FOOTSTEP_L = 814255266;
    public const uint SND_AUTO_EM2100_FOOTSTEP_START_L = 844735692;
    public const uint SND_AUTO_EM2100_FOOTSTEP_R = 3570129864;
    public const uint SND_AUTO_EM2100_FOOTSTEP_START_R = 2028862591;
    public const uint SND_AUTO_EM3000_FOOTSTEP_L = 1910285154;
    public const uint SND_AUTO_EM3000_FOOTSTEP_START_L = 2685679436;
    public const uint SND_AUTO_EM3000_FOOTSTEP_R = 3248182623;
    public const uint SND_AUTO_EM3000_FOOTSTEP_START_R = 18033699;
    public const uint SND_AUTO_EM3100_FOOTSTEP_L = 3439678013;
    public const uint SND_AUTO_EM3100_FOOTSTEP_START_L = 4030321669;
    public const uint SND_AUTO_EM3100_FOOTSTEP_R = 4178634790;
    public const uint SND_AUTO_EM3100_FOOTSTEP_START_R = 686560263;
    /// <summary>
    /// These eight IDs match TRIGGER_SND_EVENTLIST_EM_HUMAN_MTF value for value, for example
    /// SND_AUTO_EM_MTF_FS_L_NORMAL is 461374991 in both, although LANDING sits after R_NORMAL here.
    /// </summary>
    public const uint SND_AUTO_EM_MTF_FS_L_NORMAL = 461374991;
    public const uint SND_AUTO_EM_MTF_FS_R_NORMAL = 2245123392;
    public const uint SND_AUTO_EM_MTF_FS_LANDING = 3431586594;
    public const uint SND_AUTO_EM_MTF_FS_L_SLIDE = 698009690;
    public const uint SND_AUTO_EM_MTF_FS_R_SLIDE = 2604245430;
    public const uint SND_AUTO_EM_MTF_FS_L_STEP = 382923732;
    public const uint SND_AUTO_EM_MTF_FS_R_STEP = 431948918;
    public const uint SND_AUTO_EM_MTF_BODYFALL = 2428146475;
    /// <summary>
    /// SND_MOT_EM_MTF_BODYFALL differs from SND_AUTO_EM_MTF_BODYFALL above (1174101071 against
    /// 2428146475), so the MOT and AUTO forms are separate IDs and cannot stand in for each other.
    /// </summary>
    public const uint SND_MOT_EM_MTF_BODYFALL = 1174101071;
    public const uint SND_MOT_EM_MTF_BODYFALL_KNEE = 38840865;
  }
}
