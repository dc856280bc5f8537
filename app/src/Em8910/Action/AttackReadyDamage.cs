/*
 * Plays the ready-state damage reaction while easing the owner's local rotation back to identity,
 * undoing any homing turn. When the motion fully ends, the action is marked finished and the
 * controller is told to forget the damage.
 */
using System;

namespace app.Em8910.Action {
  //AttackReadyDamage
  public class AttackReadyDamage : Base {
    public override int ID { 
      get { return ActionID.AttackReadyDamage;}
    }
    public override bool isPermitToNext(ActionCode next) {
      return base.isPermitToNext(next);
    }

    public override bool request(ActionCode actionCode) {
      IsAutoActionEnd = false;
      return this.requestMotionFsmState (
        getExtendedStateName("AttackReadyDamage"),
        Tag.AttackReadyDamage,
        20.0f,
        false,
        0.0f
      );
    }

    /// <summary>
    /// Blends the local rotation from its current value toward identity; it is armed in start and
    /// advanced on every Run tick.
    /// </summary>
    private PosLerp HomingResetLerp = new PosLerp();
    public override void start(ActionCode actionCode) {
      base.start(actionCode);
      HomingResetLerp.setLocal(Owner.Transform, via.Quaternion.Identity, 0.5f); //回転を戻す
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.AttackReadyDamage);
      param.Enter = delegate (MotionDelegate.HandlerArg arg) {
      };
      param.Run = delegate (MotionDelegate.HandlerArg arg) {
          //まだアクションが終わっていないならアクション終了処理
          if (!isActionEnd && MotionMgr.isMotionEnd(arg.LayerIndex)) {
            isActionEnd = true;
            MyAction.forgetDamage();
          }
          // Advanced on every tick, including after the action is marked finished, so the rotation
          // keeps easing while this motion plays.
          HomingResetLerp.update();
      };
      param.Exit = delegate (MotionDelegate.HandlerArg arg) {
      };
    }

    // =========
    // モーションタグ定義
    // =========
    public class Tag {
      public static readonly uint AttackReadyDamage = MotionDelegate.makeHash("AttackReadyDamage");
    }
  } //end clas AttackReadyDamage
}
