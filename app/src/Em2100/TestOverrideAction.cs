/*
 * Override action preset to motion bank 5, motion 0 and joint mask 2.
 */
using via;

namespace app.Em2100
{
  /// <summary>
  /// オーバーライドアクション
  /// </summary>
  public class TestOverrideAction : OverrideAction
  {
    public TestOverrideAction()
    {
      MotionBankID = 5;
      MotionID = 0;
      JointMaskID = 2;
    }
  }

}
