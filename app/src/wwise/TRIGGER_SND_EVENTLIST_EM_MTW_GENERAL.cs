/*
 * Holds one uint trigger ID, the MTW body-hit motion sound.
 */
namespace app.wwise
{
  internal class TRIGGER_SND_EVENTLIST_EM_MTW_GENERAL : TRIGGER_BASE
  {
    public const uint SND_MOT_EM_MTW_BODY_HIT = 3404780339;
  }
}
