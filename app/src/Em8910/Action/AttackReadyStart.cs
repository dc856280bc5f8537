/*
 * Plays the opening motion of the ready state and finishes the action once fewer than 20 frames of
 * a non-looping motion remain; unlike the other actions here, it passes 0 rather than 20 as the
 * third request argument.
 */
using System;

namespace app.Em8910.Action {
  //AttackReadyStart
  public class AttackReadyStart : Base {
    public override int ID {
      get { return ActionID.AttackReadyStart;}
    }
    public override bool isPermitToNext(ActionCode next) {
      return base.isPermitToNext(next);
    }

    public override bool request(ActionCode actionCode) {
      IsAutoActionEnd = false;
      return this.requestMotionFsmState(
        getExtendedStateName("AttackReadyStart"),
        Tag.AttackReadyStart,
        0.0f,
        true,
        0.0f
      );
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.AttackReadyStart);
      param.Enter = delegate (MotionDelegate.HandlerArg arg) {
      };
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
      public static readonly uint AttackReadyStart = MotionDelegate.makeHash("AttackReadyStart");
    }
  } //end clas AttackReadyStart
}
