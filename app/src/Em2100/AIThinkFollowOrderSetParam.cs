using via;
using via.attribute;

using app.AI;

namespace app.Em2100
{
  /// <summary>
  /// 追従命令パラメータ
  /// </summary>
  public class AIThinkFollowOrderSetParam : AIThinkOrderSetParam
  {
    /// <summary>
    /// 追従対象オブジェクト
    /// </summary>
    [DescriptionAttribute("追従対象オブジェクト")]
    public ObjectSet FollowObj = new ObjectSet();
  }

}
