namespace app.Em2000.Goal
{
  using app.Em2000.Action;
  using app.Em2000.Evaluator;
  using via;
  using via.navigation;

  /// <summary>
  /// チェンソー走り移動
  /// </summary>
  public class Battle4ChainsawRun : MoveToBase
  {
    /// <summary>
    /// アクションID
    /// </summary>
    protected override ActionNo ActionID { get { return ActionNo.Chapter1Battle4Run; } }

    /// <summary>
    /// ナビゲーションサーフェイス
    /// </summary>
    NavigationSurface NavigationSurface;

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="endDistance">終了距離</param>
    public Battle4ChainsawRun(float endDistance = 0.1f)
    {
      // ゴールの終了設定
      EndDistance = endDistance;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void doSetup()
    {
      base.doSetup();
      // The component can be missing. Both uses below check for null.
      NavigationSurface = Context.GameObject.getComponent<NavigationSurface>();
    }

    /// <summary>
    /// アクティベートされたとき一回だけ来る
    /// </summary>
    protected override void activateOwn()
    {
      base.activateOwn();

      // 結果ラインの最適化方法: LineOptimized
      if (NavigationSurface != null)
      {
        NavigationSurface.LineOptimizeTiming = Navigation.TraceLineOptimizeTiming.LineOptimized;
      }
    }

    /// <summary>
    /// ターミネートされたとき一回だけ来る
    /// </summary>
    protected override void terminateOwn()
    {
      base.terminateOwn();

      // 結果ラインの最適化方法: LineOptimized
      if (NavigationSurface != null)
      {
        NavigationSurface.LineOptimizeTiming = Navigation.TraceLineOptimizeTiming.LineOptimized;
      }
    }
  }
}
