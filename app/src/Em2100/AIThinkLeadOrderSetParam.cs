/*
 * Parameters for a lead order: the object to be led and an optional destination object. isValid
 * needs both an owner (set by setup) and a resolved lead object. getLeadTarget wraps the lead
 * object only when its ObjectSet updates successfully, and getLeadToTarget falls back to the owner
 * itself when no destination is set.
 */
using via;
using via.attribute;

using app.AI;

namespace app.Em2100
{
  /// <summary>
  /// 先導命令パラメータ
  /// </summary>
  public class AIThinkLeadOrderSetParam : AIThinkOrderSetParam
  {
    /// <summary>
    /// 先導対象オブジェクト
    /// </summary>
    [DescriptionAttribute("先導対象オブジェクト")]
    public ObjectSet LeadObj = new ObjectSet();

    /// <summary>
    /// 先導位置のゲームオブジェクト
    /// </summary>
    [DescriptionAttribute("先導位置のゲームオブジェクト")]
    public GameObjectRef LeadToTarget;

    /// <summary>
    /// 先導対象
    /// </summary>
    public override bool isValid
    {
      get
      {
        if (owner == null)
        {
          return false;
        }

        if (LeadObj.obj == null)
        {
          return false;
        }

        return true;
      }
    }

    /// <summary>
    /// 先導オブジェクトAITarget取得
    /// </summary>
    public AITarget getLeadTarget()
    {
      if (LeadObj.update())
      {
        return new AITarget { TargetObj = LeadObj.obj };
      }

      return null;
    }

    /// <summary>
    /// 先導終了位置AITarget取得
    /// </summary>
    public AITarget getLeadToTarget()
    {
      if (LeadToTarget.Target != null)
      {
        return new AITarget { TargetObj = LeadToTarget.Target };
      }

      return new AITarget { TargetObj = owner };
    }
  }

}
