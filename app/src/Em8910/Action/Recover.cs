/*
 * Plays the recovery motion that follows death. Entering it asks the controller to unhide the
 * owner, and near the motion's end it marks the action finished and tells the order interface to
 * recover the tentacle.
 */
using System;

namespace app.Em8910.Action {
  //復帰
  public class Recover : Base {
    public override int ID {
      get { return ActionID.Recover;}
    }
    public override bool isPermitToNext(ActionCode next) {
      // No transition is allowed until the Run handler has marked the action finished.
      return isActionEnd;
    }

    public override bool request(ActionCode actionCode) {
      IsAutoActionEnd = false;
      return this.requestMotionFsmState(
        getExtendedStateName("Recover"),
        Tag.Recover,
        20.0f,
        false,
        0.0f
      );
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.Recover);
      param.Enter = delegate (MotionDelegate.HandlerArg arg) {
        // Undoes the hide requested when Dead finished its motion.
        MyAction.requestHide(false);
      };
      param.Run = delegate (MotionDelegate.HandlerArg arg) {
        //モーションの最終20フレームに入った＝アクション終了
        if (isNearlyMotionEnd(arg.LayerIndex)) {
          isActionEnd = true;
          MyOrder.recoveryTentacle();
        }
      };
      param.Exit = delegate (MotionDelegate.HandlerArg arg) {
      };
    }

    // =========
    // モーションタグ定義
    // =========
    public class Tag {
      public static readonly uint Recover = MotionDelegate.makeHash("Recover");
    }
  } //end clas Recover
}
