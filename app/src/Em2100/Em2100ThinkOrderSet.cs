/*
 * Carries the Em2100 order state: Follow and Lead parameter blocks beside the base order set.
 * setup passes the owner on to both blocks, which LeadParam.isValid needs. isWalkOnly is true only
 * when the IsWalkOnly flag is set and the order is the common Goto, Follow or Lead.
 */
using via;
using via.attribute;

using app.AI;

namespace app.Em2100
{
  /// <summary>
  /// 命令情報
  /// </summary>
  public class Em2100ThinkOrderSet : AIThinkOrderSet<ThinkOrder>
  {
    /// <summary>
    /// Follow命令パラメータ
    /// </summary>
    [DescriptionAttribute("Follow命令パラメータ")]
    public AIThinkFollowOrderSetParam FollowParam = new AIThinkFollowOrderSetParam();

    /// <summary>
    /// Lead命令パラメータ
    /// </summary>
    [DescriptionAttribute("Lead命令パラメータ")]
    public AIThinkLeadOrderSetParam LeadParam = new AIThinkLeadOrderSetParam();

    /// <summary>
    /// 進行の単純化判別
    /// </summary>
    [DescriptionAttribute("歩きのみで移動するか")]
    [DataMember]
    private bool IsWalkOnly = false;
    public bool isWalkOnly
    {
      get
      {
        if (IsWalkOnly)
        {
          if (CommonOrder == CommonThinkOrder.Goto || ThinkOrder == ThinkOrder.Follow || ThinkOrder == ThinkOrder.Lead)
          {
            return true;
          }
        }

        return false;
      }
    }

    protected override bool hasResultCore
    {
      get { return hasResultOrder(ThinkOrder); }
    }

    /// <summary>
    /// セットアップ
    /// </summary>
    public override void setup(GameObject owner)
    {
      base.setup(owner);
      FollowParam.setup(owner);
      LeadParam.setup(owner);
    }

    private bool hasResultOrder(ThinkOrder orderType)
    {
      // Lead is the only order with a result; every other value, Follow included, falls through to
      // false.
      switch (orderType) {
        case ThinkOrder.Lead:
        return true;
      }

      return false;
    }

  }
}
