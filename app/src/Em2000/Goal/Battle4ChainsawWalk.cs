namespace app.Em2000.Goal
{
  using app.Em2000.Action;
  using app.Em2000.Evaluator;
  using via;

  /// <summary>
  /// チェンソーウォーク
  /// </summary>
  public class Battle4ChainsawWalk : MoveToBase
  {
    /// <summary>
    /// アクションID
    /// </summary>
    protected override ActionNo ActionID { get { return ActionNo.Chapter1Battle4WalkStrafe; } }

    /// <summary>
    /// アクションタイプ
    /// </summary>
    protected override int ActionType { get { return actionType; } }
    /// <summary>
    /// The default is 1. The phases pass 0, 1 or 2 explicitly to pick the walk variant.
    /// </summary>
    private int actionType = 1;
    
    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="actionType">通常の移動アクションは0,ステートを飛ばすと1から</param>
    public Battle4ChainsawWalk(int actionType = 1)
    {
      this.actionType = actionType;

      // ゴールの終了設定
      EndDistance = 0.1f;
    }
  }
}
