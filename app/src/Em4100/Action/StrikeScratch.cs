/*
 * Runs a scratch strike at a directive-chosen animation speed. `request` clears strike marks and
 * starts `StrikeScratch`, and `Enter` arms the marker and applies `animationSpeedRate`. Each `Run`
 * frame homes, then tests a guarded hit, a cancel timing and motion end in that order. A guarded
 * hit requests action 10, the ID `StrikeToGuard` reports, which `isPermitToNext` accepts.
 * `completed` resets the speed to 1 and closes the marker. `end` calls it too, so the speed change
 * never outlasts the action.
 */
using System;
using via;
using via.motion;
using app.Collision;


namespace app.Em4100.Action
{
  /// <summary>
  /// 掻き攻撃.
  /// </summary>
  public class StrikeScratch : Base
  {
    /// <summary>
    /// アクションID.
    /// </summary>
    public override int ID { get { return 5;} }

    /// <summary>
    /// カテゴリ.
    /// </summary>
    public override int Category { get { return 2;} }

    /// <summary>
    /// ガード成功か.
    /// </summary>
    private bool isSucceededGuard()
    {
      // All three must hold: the directive enables guard device, the strike has hit a guarding
      // target, and the `Guarded` timing is open.
      if (!this.myThink.battleDirective.strikeScratch.isValidGuardDevise) {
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

      // Strike marks are reset before the motion is requested.
      this.enemyActionController.clearStrikeMarked();

      // モーションリクエスト.
      return this.requestEasyAction(Em4100ActionTag.StrikeScratch);
    }

    /// <summary>
    /// 次のコードが許可されているか.
    /// </summary>
    public override bool isPermitToNext(ActionCode next)
    {
      // Lets the guard follow-up from `Run` replace the scratch at any time.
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
      param.Hashes.Add(Em4100ActionTag.StrikeScratch);

      // #Process Flow.

      // モーションを登録.
      param.Enter = (MotionDelegate.HandlerArg arg) => {
        this.enemyActionController.startStrikeMarker();
        this.enemyActionController.setPushBackNormal(false);
        // For example, a rate of 1.5 plays the scratch 1.5 times faster until `completed` restores
        // 1.0.
        this.motion.setMotionSpeed(this.myThink.battleDirective.strikeScratch.animationSpeedRate);
      };

      // 常時実行するコードを登録.
      param.Run = (MotionDelegate.HandlerArg arg) => {
        this.updateHoming(this.myThink.battleDirective.strikeScratch.homingSpeed);
        if (this.isSucceededGuard()) {
          // Guard success skips the cancel sequence this frame, but motion end is still checked.
          this.myActionController.requestAction(new ActionCode(10));
        } else if (this.myThink.battleDirective.strikeScratch.isUseCancelSequence) {
          // Attack permit is tested first, then `NearPlayer` with `nearPlayerRange`.
          if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0f) ||
              this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, this.myThink.battleDirective.strikeScratch.nearPlayerRange)) {
            this.completed();
          }
        }
        if (this.MotionMgr.isMotionEnd(arg.LayerIndex)) {
          // May repeat `completed` after a cancel in the same frame. The repeat only resets speed
          // and marker again.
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
      // Runs `completed` without flagging the end, so the speed reset and marker shutdown also
      // happen when the action is interrupted.
      this.completed(false);
    }

    /// <summary>
    /// 完了.
    /// </summary>
    /// <param name="isSetActionEnd">Is set action end.</param>
    private void completed(bool isSetActionEnd = true)
    {
      // 元に戻す.
      this.motion.setMotionSpeed(1.0f);

      // 攻撃判定終了.
      this.enemyActionController.endStrikeMarker();

      if (isSetActionEnd) {
        this.isActionEnd = true;
      }
    }

  }
}
