/*
 * Runs a jump strike with a guard follow-up. `request` clears strike marks, prepares the
 * post-landing scratch through `setupJumpScratch`, and starts `StrikeJump`. `Enter` arms the
 * strike marker. Each `Run` frame homes, then tests a guarded hit, a cancel timing and motion end
 * in that order. A guarded hit requests action 10, the ID `StrikeToGuard` reports, which
 * `isPermitToNext` always accepts. `completed` closes the marker, and `end` does so without
 * flagging `isActionEnd`.
 */
using System;
using via;
using via.motion;
using app.Collision;


namespace app.Em4100.Action
{
  /// <summary>
  /// 跳躍攻撃.
  /// </summary>
  public class StrikeJump : Base
  {
    /// <summary>
    /// アクションID.
    /// </summary>
    public override int ID { get { return 7;} }

    /// <summary>
    /// カテゴリ.
    /// </summary>
    public override int Category { get { return 2;} }

    /// <summary>
    /// ガード成功か.
    /// </summary>
    private bool isSucceededGuard()
    {
      // True only when the directive enables guard device, the strike has hit, the target guarded,
      // and the `Guarded` timing is open.
      if (!this.myThink.battleDirective.strikeJump.isValidGuardDevise) {
        return false;
      }

      if (!this.myStatus.isStrikeDamaged || !this.myStatus.isTargetGuarded) {
        return false;
      }
      return this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.Guarded, 0.0f);
    }

    /// <summary>
    /// リクエスト.
    /// </summary>
    public override bool request(ActionCode actionCode)
    {
      // オートでは終了しない.
      this.IsAutoActionEnd = false;

      // Cleared before the scratch setup and motion request, so only marks from this jump count.
      this.enemyActionController.clearStrikeMarked();

      // 着地後スクラッチを予め登録.
      this.myActionController.setupJumpScratch();

      // モーションリクエスト.
      return this.requestEasyAction(Em4100ActionTag.StrikeJump);
    }

    /// <summary>
    /// 次のコードが許可されているか.
    /// </summary>
    public override bool isPermitToNext(ActionCode next)
    {
      // Lets the guard request from `Run` replace this action at any point.
      if (next.No == 10) {
        // ガード行動は何処からでも派生する.
        return true;
      }
      return base.isPermitToNext(next);
    }

    /// <summary>
    /// プロセスを登録.
    /// </summary>
    public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
    {
      param.Hashes.Add(Em4100ActionTag.StrikeJump);

      // #Process Flow.

      // モーションを登録.
      param.Enter = (MotionDelegate.HandlerArg arg) => {
        this.enemyActionController.startStrikeMarker();
        this.enemyActionController.setPushBackNormal(false);
      };

      // 常時実行するコードを登録.
      param.Run = (MotionDelegate.HandlerArg arg) => {
        this.updateHoming(this.myThink.battleDirective.strikeJump.homingSpeed);
        if (this.isSucceededGuard()) {
          // On a guarded hit the cancel checks are skipped for this frame, but motion end is still
          // tested below.
          this.myActionController.requestAction(new ActionCode(10));
        } else if (this.myThink.battleDirective.strikeJump.isUseCancelSequence) {
          // Here the attack permit is tested before `NearPlayer` with `nearPlayerRange`.
          if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0f) ||
              this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, this.myThink.battleDirective.strikeJump.nearPlayerRange)) {
            this.completed();
          }
        }
        if (this.MotionMgr.isMotionEnd(arg.LayerIndex)) {
          // May follow a cancel in the same frame, which repeats only the marker shutdown.
          this.completed();
        }
      };
    }

    /// <summary>
    /// 終了.
    /// </summary>
    public override void end()
    {
      base.end();
      // Closes the marker when the action is cut off, leaving `isActionEnd` as it is.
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
