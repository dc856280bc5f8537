/*
 * Runs the guard-back move that follows a guarded strike, in two motion phases. `request` clears
 * strike marks, takes the next backstep type from the queue into `iBackstepType`, and starts
 * `StrikeGuardStart`. `Run` moves to `StrikeGuardEnd` on landing or motion end. From the end phase
 * it either requests action 18, the ID `Threat` reports, or sets `isActionEnd`. All tuning comes
 * from the `guardDevise` directive.
 */
using System;
using via;
using via.motion;
using app.Collision;


namespace app.Em4100.Action
{
  /// <summary>
  /// 攻撃後のガード移行ステート.
  /// </summary>
  public class StrikeToGuard : Base
  {
    /// <summary>
    /// アクションID.
    /// </summary>
    public override int ID { get { return 10;} }

    /// <summary>
    /// カテゴリ.
    /// </summary>
    public override int Category { get { return 0;} }

    /// <summary>
    /// バックキャンセルしていいか.
    /// <note>
    /// アップデートが可能かチェック.
    /// </note>
    /// </summary>
    /// <returns><c>true</c>, if guard back was canceled, <c>false</c> otherwise.</returns>
    private bool canCancelGuardBack()
    {
      // With the directive's cancel sequence off, nothing but motion end can leave the end phase.
      if (!this.myThink.battleDirective.guardDevise.isUseCancelSequence) {
        return false;
      }
      // An attack permit cancels at once. Otherwise the `FarPlayer` timing is tested with
      // `backCancelDistance`, not a near range.
      if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0f)) {
        return true;
      }
      return this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.FarPlayer, this.myThink.battleDirective.guardDevise.backCancelDistance);
    }

    /// <summary>
    /// 次のコードが許可されているか.
    /// </summary>
    public override bool isPermitToNext(ActionCode next)
    {
      // Action 18 must be accepted because the end phase requests it directly.
      if (next.No == 18) {
        return true;
      }
      return base.isPermitToNext(next);
    }

    /// <summary>
    /// バックステップの種類.
    /// </summary>
    public Em4100ActionController.BackstepQueType currentType { get; set; }

    /// <summary>
    /// リクエスト.
    /// </summary>
    public override bool request(ActionCode actionCode)
    {
      // オートでは終了しない.
      this.IsAutoActionEnd = false;

      // Clears marks left by the strike that led here.
      this.enemyActionController.clearStrikeMarked();

      // One queued backstep type is consumed per request and must be set before the motion starts.
      this.currentType = this.myActionController.nextBackstepQue();

      // 制御に必要な変数を設定.
      this.MotionMgr.setIntegerToMotionVariable(Em4100MotionHash.iBackstepType, (int)this.currentType);

      // モーション操作.
      return this.requestEasyAction(Em4100ActionTag.StrikeGuardStart);
    }

    /// <summary>
    /// プロセスを登録.
    /// </summary>
    public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
    {
      param.Hashes.Add(Em4100ActionTag.StrikeGuardStart);
      param.Hashes.Add(Em4100ActionTag.StrikeGuardEnd);
      
      // #Process Flow.

      // モーションを登録.

      param.Enter = (MotionDelegate.HandlerArg arg) =>
      {
        // Push-back normal is reset on each phase entry and enabled only for `StrikeGuardStart`.
        this.enemyActionController.setPushBackNormal(false);
        if (arg.TagHash == Em4100ActionTag.StrikeGuardStart)
        {
          this.enemyActionController.setPushBackNormal(true);
        }
      };
      
      // 常時実行するコードを登録.
      param.Run = (MotionDelegate.HandlerArg arg) => {
        // Homing follows the move direction using the `guardDevise` speed.
        this.updateHomingToMoveDirection(this.myThink.battleDirective.guardDevise.homingSpeed);
        
        if (arg.TagHash == Em4100ActionTag.StrikeGuardStart) {
          // The start phase ends on ground found during a landing check, or at motion end.
          if ((this.myStatus.isCheckLanding && this.enemyActionController.isFoundGround()) || this.MotionMgr.isMotionEnd(arg.LayerIndex)) {
            this.requestEasyAction(Em4100ActionTag.StrikeGuardEnd);
          }
        } else if (arg.TagHash == Em4100ActionTag.StrikeGuardEnd) {
          // The end phase is tested by its own tag, so any other tag entering this handler does
          // nothing here.
          if (this.canCancelGuardBack() || this.MotionMgr.isMotionEnd(arg.LayerIndex)) {
            // 長く待たせないため.
            if (this.myThink.battleDirective.guardDevise.isUseIdle &&
                this.myThink.getTargetDistanceSq() >= MathEx.sq(this.myThink.battleDirective.guardDevise.idleRange)) {
              // Requested only when idle is enabled and the squared target distance reaches
              // `idleRange` squared. For example, `idleRange` 5 means 25 or more. Closer targets
              // end the action.
              this.myActionController.requestAction(new ActionCode(18));
            } else {
              this.isActionEnd = true;
            }
          }
        }
      };
    }

  }
}
