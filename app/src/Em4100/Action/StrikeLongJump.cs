/*
 * Runs a long jump strike. `request` clears strike marks and starts `StrikeLongJump`, and `Enter`
 * arms the strike marker. Each `Run` frame homes with the `strikeLongJump` directive's speed, then
 * tests a guarded hit, a cancel timing and motion end in that order. A guarded hit hands over to
 * action 10, the ID `StrikeToGuard` reports, which `isPermitToNext` always allows. `completed`
 * closes the marker, and `end` calls it with false so `isActionEnd` is left alone.
 */
using System;
using via;
using via.motion;
using app.Collision;


namespace app.Em4100.Action
{
  /// <summary>
  /// 長距離跳躍攻撃.
  /// </summary>
  public class StrikeLongJump : Base
  {
    /// <summary>
    /// アクションID.
    /// </summary>
    public override int ID { get { return 8;} }

    /// <summary>
    /// カテゴリ.
    /// </summary>
    public override int Category { get { return 2;} }

    /// <summary>
    /// ガード成功か.
    /// </summary>
    private bool isSucceededGuard()
    {
      // Requires the directive's guard device, a hit on a guarding target, and an open `Guarded`
      // timing. Any missing part returns false.
      if (!this.myThink.battleDirective.strikeLongJump.isValidGuardDevise) {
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

      // Clears earlier marks before the new motion is requested.
      this.enemyActionController.clearStrikeMarked();

      // モーションリクエスト.
      return this.requestEasyAction(Em4100ActionTag.StrikeLongJump);
    }

    /// <summary>
    /// 次のコードが許可されているか.
    /// </summary>
    public override bool isPermitToNext(ActionCode next)
    {
      // Action 10 is always allowed, so the guard transition requested in `Run` can take over.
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
      param.Hashes.Add(Em4100ActionTag.StrikeLongJump);

      // #Process Flow.

      // モーションを登録.
      param.Enter = (MotionDelegate.HandlerArg arg) => {
        this.enemyActionController.startStrikeMarker();
        this.enemyActionController.setPushBackNormal(false);
      };

      // 常時実行するコードを登録.
      param.Run = (MotionDelegate.HandlerArg arg) => {
        this.updateHoming(this.myThink.battleDirective.strikeLongJump.homingSpeed);
        if (this.isSucceededGuard()) {
          // A guarded hit skips the cancel sequence this frame. The motion-end check still
          // follows.
          this.myActionController.requestAction(new ActionCode(10));
        } else if (this.myThink.battleDirective.strikeLongJump.isUseCancelSequence) {
          // Attack permit first, then `NearPlayer` with `nearPlayerRange`. Either one finishes the
          // action.
          if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0f) ||
              this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, this.myThink.battleDirective.strikeLongJump.nearPlayerRange)) {
            this.completed();
          }
        }
        if (this.MotionMgr.isMotionEnd(arg.LayerIndex)) {
          // Can run after a cancel in the same frame, which only repeats the marker shutdown.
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
      // Closes the strike marker when ended from outside, without setting `isActionEnd`.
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
