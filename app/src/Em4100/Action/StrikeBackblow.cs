/*
 * Runs a single back-spin strike. `request` clears earlier strike marks and starts
 * `StrikeBackblow`, and `Enter` arms the strike marker. Each `Run` frame homes toward the target,
 * then finishes on motion end or on a cancel timing when the directive allows cancels. `completed`
 * always switches the marker off. `end` calls it with false, so the marker is closed without
 * touching `isActionEnd`.
 */
using System;
using via;
using via.motion;
using app.Collision;


namespace app.Em4100.Action
{
  /// <summary>
  /// 後方回転.
  /// </summary>
  public class StrikeBackblow : Base
  {
    /// <summary>
    /// アクションID.
    /// </summary>
    public override int ID { get { return 9;} }

    /// <summary>
    /// カテゴリ.
    /// </summary>
    public override int Category { get { return 2;} }

    /// <summary>
    /// リクエスト.
    /// </summary>
    public override bool request(ActionCode actionCode)
    {
      // オートでは終了しない.
      this.IsAutoActionEnd = false;

      // Old strike marks are cleared before the new motion is requested.
      this.enemyActionController.clearStrikeMarked();

      // モーションリクエスト.
      return this.requestEasyAction(Em4100ActionTag.StrikeBackblow);
    }

    /// <summary>
    /// プロセスを登録.
    /// </summary>
    public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
    {
      param.Hashes.Add(Em4100ActionTag.StrikeBackblow);

      // #Process Flow.

      // モーションを登録.
      param.Enter = (MotionDelegate.HandlerArg arg) => {
        // The marker opens on entering the motion and is closed only in `completed`.
        this.enemyActionController.startStrikeMarker();
        this.enemyActionController.setPushBackNormal(false);
      };

      // 常時実行するコードを登録.
      param.Run = (MotionDelegate.HandlerArg arg) => {
        this.updateHoming(this.myThink.battleDirective.strikeBackblow.homingSpeed);
        if (this.MotionMgr.isMotionEnd(arg.LayerIndex)) {
          // Motion end and a cancel can both call `completed` in one frame. `endStrikeMarker` then
          // runs twice and `isActionEnd` stays true.
          this.completed();
        }
        // `NearPlayer` is tested with `nearPlayerRange`, and `HasAttackPermit` with 0, whichever
        // fires first.
        if (this.myThink.battleDirective.strikeBackblow.isUseCancelSequence) {
          if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, this.myThink.battleDirective.strikeBackblow.nearPlayerRange)
              || this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0f)) {
            this.completed();
          }
        }
      };
    }

    /// <summary>
    /// 終了.
    /// </summary>
    public override void end()
    {
      base.end();
      // False closes the strike marker without flagging `isActionEnd`, since the action is already
      // being ended.
      this.completed(false);
    }

    /// <summary>
    /// 完了.
    /// </summary>
    /// <param name="isSetActionEnd">Is set action end.</param>
    private void completed(bool isSetActionEnd = true)
    {
      // 攻撃判定終了.
      this.enemyActionController.endStrikeMarker();

      if (isSetActionEnd) {
        this.isActionEnd = true;
      }
    }

  }
}
