/*
 * Stab attack whose action variant is chosen at activation from the XZ distance to the target
 * root: 0 within StabMiddleRange, 1 beyond it.
 */
namespace app.Em2000.Goal
{
  using app.Em2000.Action;
  using app.Em2000.Evaluator;
  using via;

  /// <summary>
  /// プレイヤーを突き刺す(かなり間合いが近いとき)
  /// </summary>
  public class Battle4StabAttack : Battle4AttackBase
  {
    /// <summary>
    /// Holds the variant passed as the ActionCode's second argument.
    /// </summary>
    int StabType;

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void doSetup()
    {
      base.doSetup();
      // Variant 0 here is only a default until activation sets the distance-based one.
      this.ActionCode = new ActionCode((int)ActionNo.Chapter1Battle4StabAttack, 0);
    }

    /// <summary>
    /// アクティベートされたとき一回だけ来る
    /// </summary>
    protected override void activateOwn()
    {
      float distance = getDistanceXZToTargetRoot();
      // A distance exactly equal to StabMiddleRange counts as middle and gives variant 0. The code
      // is set before base.activateOwn so the base activation sees it.
      if (distance <= Context.battleDirective.chapter1Battle4.StabMiddleRange)
      {
        // 中間距離の場合
        StabType = 0;

      }
      else
      {
        StabType = 1;
      }

      // アクションコードをセット
      this.ActionCode = new ActionCode((int)ActionNo.Chapter1Battle4StabAttack, StabType);
      // 親クラスの実行
      base.activateOwn();

    }
  }
}
