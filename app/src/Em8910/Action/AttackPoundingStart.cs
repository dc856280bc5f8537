/*
 * Plays the tentacle-specific pounding-start motion and marks the action finished once the motion
 * is within 20 frames of its end; transitions follow the Base rules unchanged.
 */
using System;

namespace app.Em8910.Action {
  //AttackPoundingStart
  public class AttackPoundingStart : Base {
    public override int ID {
      get { return ActionID.AttackPoundingStart;}
    }
    public override bool isPermitToNext(ActionCode next) {
      return base.isPermitToNext(next);
    }

    public override bool request(ActionCode actionCode) {
      // Automatic ending is turned off, so the Run handler below is what decides when the action
      // is over.
      IsAutoActionEnd = false;
      return this.requestMotionFsmState(
        getExtendedStateName("AttackPoundingStart"),
        Tag.AttackPoundingStart,
        20.0f,
        true,
        0.0f
      );
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.AttackPoundingStart);
      param.Enter = delegate (MotionDelegate.HandlerArg arg) {
      };
      // isNearlyMotionEnd returns false on a looping layer, so this only fires for a non-looping
      // motion.
      param.Run = delegate (MotionDelegate.HandlerArg arg) {
        //モーションの最終20フレームに入った＝アクション終了
        if (isNearlyMotionEnd(arg.LayerIndex)) {
          isActionEnd = true;
        }
      };
      param.Exit = delegate (MotionDelegate.HandlerArg arg) {
      };
    }

    // =========
    // モーションタグ定義
    // =========
    public class Tag {
      public static readonly uint AttackPoundingStart = MotionDelegate.makeHash("AttackPoundingStart");
    }
  } //end clas AttackPoundingStart
}
