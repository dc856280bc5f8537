/*
 * Runs a backward step in two motion phases. `request` takes the next step type from the
 * controller's queue, writes it to `iBackstepType` and starts `WalkBackstepStart`. The `Run`
 * handler switches to `WalkBackstepEnd` on landing or when the motion runs out. From the end phase
 * it either requests action 18 or sets `isActionEnd`. `IsAutoActionEnd` is cleared, so `Run` is
 * what finishes the step.
 */
using System;
using via;
using via.motion;
using app.Collision;


namespace app.Em4100.Action
{
  /// <summary>
  /// 後方ステップ.
  /// </summary>
  public class Backstep : Base
  {
    /// <summary>
    /// アクションID.
    /// </summary>
    public override int ID { get { return 12;} }

    /// <summary>
    /// カテゴリ.
    /// </summary>
    public override int Category { get { return 1;} }

    /// <summary>
    /// バックキャンセルしていいか.
    /// <note>
    /// アップデートが可能かチェック.
    /// </note>
    /// </summary>
    /// <returns><c>true</c>, if guard back was canceled, <c>false</c> otherwise.</returns>
    private bool canCancelGuardBack()
    {
      // With the directive's cancel sequence off, this returns false, so neither timing check
      // below can cut the end phase short.
      if (!this.myThink.battleDirective.backstep.isUseCancelSequence) {
        return false;
      }
      // An attack permit cancels straight away. Otherwise the `NearPlayer` timing is tested with
      // the directive's `nearPlayerRange`.
      if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0f)) {
        return true;
      }
      return this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, this.myThink.battleDirective.backstep.nearPlayerRange);
    }

    /// <summary>
    /// 次のコードが許可されているか.
    /// </summary>
    public override bool isPermitToNext(ActionCode next)
    {
      // Action 18 is the ID `Threat` reports. The end phase requests it directly, so it is always
      // let through. Other codes fall back to the base rule.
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

      // Each request consumes one queued type. It is written to the motion variable before the
      // start motion is requested.
      this.currentType = this.myActionController.nextBackstepQue();

      // 制御に必要な変数を設定.
      this.MotionMgr.setIntegerToMotionVariable(Em4100MotionHash.iBackstepType, (int)this.currentType);

      // モーション操作.
      return this.requestEasyAction(Em4100ActionTag.WalkBackstepStart);
    }

    /// <summary>
    /// プロセスを登録.
    /// </summary>
    public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
    {
      param.Hashes.Add(Em4100ActionTag.WalkBackstepStart);
      param.Hashes.Add(Em4100ActionTag.WalkBackstepEnd);
      
      // #Process Flow.

      // モーションを登録.
      param.Enter = (MotionDelegate.HandlerArg arg) => {
        // Push-back normal is reset to false on entering either tag and switched back on only for
        // the start phase.
        this.enemyActionController.setPushBackNormal(false);
        if (arg.TagHash == Em4100ActionTag.WalkBackstepStart) {
          this.enemyActionController.setPushBackNormal(true);
        }
      };


      // 常時実行するコードを登録.
      param.Run = (MotionDelegate.HandlerArg arg) => {
        // Set every frame, so any motion requested below blends over 3 frames.
        this.RequestParam.InterpolationFrame = 3.0f;

        this.updateHomingToMoveDirection(this.myThink.battleDirective.backstep.homingSpeed);

        if (arg.TagHash == Em4100ActionTag.WalkBackstepStart) {
          // The start phase moves on when the landing check finds ground, or when the motion
          // simply ends.
          if ((this.myStatus.isCheckLanding && this.enemyActionController.isFoundGround()) || this.MotionMgr.isMotionEnd(arg.LayerIndex)) {
            this.requestEasyAction(Em4100ActionTag.WalkBackstepEnd);
          }
        } else if (this.canCancelGuardBack() || this.MotionMgr.isMotionEnd(arg.LayerIndex)) {
          // 長く待たせないため.
          if (this.myThink.battleDirective.backstep.isUseIdle &&
              this.myThink.getTargetDistanceSq() >= MathEx.sq(this.myThink.battleDirective.backstep.idleRange)) {
            // Threat is chosen only when idle is enabled and the squared target distance is at
            // least `idleRange` squared. For example, `idleRange` 4 gives a threshold of 16. A
            // nearer target ends the action instead.
            this.myActionController.requestAction(new ActionCode(18));
          } else {
            this.isActionEnd = true;
          }
        }
      };
    }

  }
}
