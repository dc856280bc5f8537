/*
 * Runs a dash strike with a guard follow-up. `request` empties the damage layer, clears strike
 * marks and starts `StrikeDash`, and `Enter` arms the strike marker. Each `Run` frame homes, then
 * checks in order for a guarded hit, a cancel timing and motion end. A guarded hit requests action
 * 10, the ID `StrikeToGuard` reports, which `isPermitToNext` always accepts. `completed` shuts the
 * marker, and `end` reuses it without setting `isActionEnd`.
 */
using System;
using via;
using via.motion;
using app.Collision;


namespace app.Em4100.Action
{
  /// <summary>
  /// 突進攻撃.
  /// </summary>
  public class StrikeDash : Base
  {
    /// <summary>
    /// アクションID.
    /// </summary>
    public override int ID { get { return 6;} }

    /// <summary>
    /// カテゴリ.
    /// </summary>
    public override int Category { get { return 2;} }

    /// <summary>
    /// ガード成功か.
    /// </summary>
    private bool isSucceededGuard()
    {
      // A guard success needs three things: the directive enables the guard device, this strike
      // has hit a guarding target, and the `Guarded` cancel timing is open.
      if (!this.myThink.battleDirective.strikeDash.isValidGuardDevise) {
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

      // 保険.
      this.motion.changeMotionAppToEmpty(Em4100ActionController.damageLayerNo, Em4100ActionController.damageEaseoutFrame);

      // Marks from a previous strike are dropped before the dash motion starts.
      this.enemyActionController.clearStrikeMarked();

      // モーションリクエスト.
      return this.requestEasyAction(Em4100ActionTag.StrikeDash);
    }

    /// <summary>
    /// 次のコードが許可されているか.
    /// </summary>
    public override bool isPermitToNext(ActionCode next)
    {
      // Accepting 10 here lets the `Run` handler's guard request below replace this action.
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
      param.Hashes.Add(Em4100ActionTag.StrikeDash);

      // #Process Flow.

      // モーションを登録.
      param.Enter = (MotionDelegate.HandlerArg arg) => {
        this.enemyActionController.startStrikeMarker();
        this.enemyActionController.setPushBackNormal(false);
      };

      // 常時実行するコードを登録.
      param.Run = (MotionDelegate.HandlerArg arg) => {
        this.updateHoming(this.myThink.battleDirective.strikeDash.homingSpeed);
        if (this.isSucceededGuard()) {
          // Guard success takes priority, so that frame skips the cancel sequence. The motion-end
          // check below still runs.
          this.myActionController.requestAction(new ActionCode(10));
        } else if (this.myThink.battleDirective.strikeDash.isUseCancelSequence) {
          // `NearPlayer` uses `nearPlayerRange`, and the attack permit check passes 0.
          if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, this.myThink.battleDirective.strikeDash.nearPlayerRange)
              || this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0f)) {
            this.completed();
          }
        }
        if (this.MotionMgr.isMotionEnd(arg.LayerIndex)) {
          // Checked after the others, so `completed` can run twice in one frame, which only
          // repeats the marker shutdown.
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
      // False keeps `isActionEnd` untouched while still closing the strike marker.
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
