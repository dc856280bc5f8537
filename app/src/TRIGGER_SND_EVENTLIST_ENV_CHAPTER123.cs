/*
 * Two uint event constants laid out in the same internal, TRIGGER_BASE-derived const form as the
 * chapter 1 list.
 */
namespace app
{
  namespace wwise
  {
    internal class TRIGGER_SND_EVENTLIST_ENV_CHAPTER123 : TRIGGER_BASE
    {
      // 環境音（ループ）
      public const uint SND_COL_ENV_AMB_C123_KITCHEN_LP = 3042993353; // Type: EVENT

      public const uint SND_COL_ENV_AMB_C123_OUTSIDE_RAIN_HARD = 586158791; // Type: EVENT

    }
  }
}
