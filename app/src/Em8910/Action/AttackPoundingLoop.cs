/*
 * Plays Em8910's pounding loop as an attack-category action and keeps turning the enemy toward its
 * target while it plays. Run marks the action ended near the motion's end and then turns on every
 * call. Turning needs a target and the status's IsHomingable flag. The signed XZ angle from the
 * forward axis to the target direction goes to updateMoveDirectionLocal, and then the animation
 * controller's homing update runs.
 */
using System;

namespace app.Em8910.Action {
  //AttackPoundingLoop
  public class AttackPoundingLoop : Base {
    public override int ID {
      get { return ActionID.AttackPoundingLoop;}
    }
    /// <summary>
    /// Reporting Attack lets category checks treat the loop as an attack, while the end action
    /// keeps the base category because it does not override this.
    /// </summary>
    public override int Category {get {return app.Enemy.Action.Category.Attack;}}
    public override bool isPermitToNext(ActionCode next) {
      return base.isPermitToNext(next);
    }

    public override bool request(ActionCode actionCode) {
      IsAutoActionEnd = false;
      return this.requestMotionFsmState(
        getExtendedStateName("AttackPoundingLoop"),
        Tag.AttackPoundingLoop,
        20.0f,
        true,
        0.0f
      );
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.AttackPoundingLoop);
      param.Enter = delegate (MotionDelegate.HandlerArg arg) {
      };
      param.Run = delegate (MotionDelegate.HandlerArg arg) {
        //モーションの最終20フレームに入った＝アクション終了
        if (isNearlyMotionEnd(arg.LayerIndex)) {
          isActionEnd = true;
        }
 // Runs every frame, even after the action is marked ended.
 updateHomingXZ();
      };
      param.Exit = delegate (MotionDelegate.HandlerArg arg) {
      };
    }

//XZ平面だけ向きを変える
    private void updateHomingXZ() {
      //targetがいなかったら
      if (Target == null) {
        return;
      }
      if (MyStatus.IsHomingable) {
          //自身の前方ベクトルからターゲットへの方角の間の角度
          var angle = MathEx.diffAngleDeg(MathEx.xzAngleDeg(Owner.Transform.AxisZ), MathEx.xzAngleDeg(Target.Transform.Position - Owner.Transform.Position));
          updateMoveDirectionLocal(angle);

          BasicAnimController.updateHoming();
      }
    }

    // =========
    // モーションタグ定義
    // =========
    public class Tag {
      public static readonly uint AttackPoundingLoop = MotionDelegate.makeHash("AttackPoundingLoop");
    }
  } //end clas AttackPoundingLoop
}
