/*
 * Plays a threat motion that ends either when the motion finishes or, if the directive enables
 * cancels, on a `NearPlayer` or attack-permit timing. `request` primes the controller through
 * `setupThreat` before starting the motion.
 */
using System;
using via;
using via.motion;
using app.Collision;


namespace app.Em4100.Action
{
  /// <summary>
  /// Registered as action 18, the code that `Backstep` and `StrikeToGuard` request when the target
  /// is far.
  /// </summary>
  public class Threat : Base
  {
    /// <summary>
    /// アクションID.
    /// </summary>
    public override int ID { get { return 18;} }

    /// <summary>
    /// カテゴリ.
    /// </summary>
    public override int Category { get { return 0;} }
    /// <summary>
    /// リクエスト.
    /// </summary>
    public override bool request(ActionCode actionCode)
    {
      // オートでは終了しない.
      this.IsAutoActionEnd = false;

      // 威嚇を終了するかチェックする際に使う想定滞在時間.
      // 無限ループ対策.
      this.myActionController.setupThreat();

      // モーションリクエスト.
      return this.requestEasyAction(Em4100ActionTag.Threat);
    }

    /// <summary>
    /// プロセスを登録.
    /// </summary>
    public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
    {
      // Only the single `Threat` tag is handled.
      param.Hashes.Add(Em4100ActionTag.Threat);

      // #Process Flow.

      // モーションを登録.
      param.Enter = (MotionDelegate.HandlerArg arg) => {
        // Push-back normal is turned off for the whole threat.
        this.enemyActionController.setPushBackNormal(false);
      };

      // 常時実行するコードを登録.
      param.Run = (MotionDelegate.HandlerArg arg) => {
        // `NearPlayer` uses the directive's `nearPlayerRange`, and the attack permit passes 0.
        // Either one sets `isActionEnd`.
        if (this.myThink.battleDirective.threat.isUseCancelSequence) {
          if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer,
                this.myThink.battleDirective.threat.nearPlayerRange) ||
              this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0f)) {
            this.isActionEnd = true;
          }
        }

        // Motion end always finishes the threat, whether or not cancels are enabled.
        if (this.MotionMgr.isMotionEnd(arg.LayerIndex)) {
          this.isActionEnd = true;
        }
      };
    }
  }
}
