/*
 * Sleep action that runs only while the Chapter4_3_Sleep think order is set. The order is checked
 * both at activation and on every process step, and the goal succeeds once the order is gone.
 */
namespace app.Em2000.Goal
{
  using app.Em2000.Action;
  using app.Em2000.Evaluator;
  using via;

  /// <summary>
  /// ThinkOrderで指示されている間だけ実行するスリープ
  /// </summary>
  public class Chapter43Sleep : ActionBase
  {
    /// <summary>
    /// 初期化
    /// </summary>
    protected override void doSetup()
    {
      base.doSetup();
      this.ActionCode = new ActionCode((int)ActionNo.Chapter43Sleep);
    }

    protected override void activateOwn()
    {
      // Checking before base.activateOwn keeps the sleep action from starting at all when the
      // order is already cleared.
      if (!Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.Chapter4_3_Sleep))
      {
        // ThinkOrderが消されていたら、ゴールも終了(つまり、一回でも実行されたらもう実行されない)
        sendSuccessEvent();
        return;
      }

      base.activateOwn();
    }

    /// <summary>
    /// 自身のプロセス
    /// </summary>
    protected override bool processOwn()
    {
      // Re-checked every step so the sleep ends on the frame the order is removed.
      if (!Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.Chapter4_3_Sleep))
      {
        // ThinkOrderが消されていたら、ゴールも終了(つまり、一回でも実行されたらもう実行されない)
        sendSuccessEvent();
        return true;
      }

      return false;
    }

  }
}
