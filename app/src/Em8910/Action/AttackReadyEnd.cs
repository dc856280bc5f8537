/*
 * Plays the closing motion of the ready state; when that motion has fully ended, it sets the
 * status flag isFinishedHide and finishes the action in the same tick.
 */
using System;

namespace app.Em8910.Action {
  //AttackReadyEnd
  public class AttackReadyEnd : Base {
    public override int ID {get {return ActionID.AttackReadyEnd;}}
    public override bool isPermitToNext(ActionCode next) {
      return base.isPermitToNext(next);
    }

    public override bool request(ActionCode actionCode) {
      IsAutoActionEnd = false;
      return this.requestMotionFsmState(
        getExtendedStateName("AttackReadyEnd"),
        Tag.AttackReadyEnd,
        20.0f,
        false,
        0.0f
      );
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.AttackReadyEnd);
      param.Enter = delegate (MotionDelegate.HandlerArg arg) {
      };
      param.Run = delegate (MotionDelegate.HandlerArg arg) {
        // If isFinishedHide is already set, this stays false and nothing here ends the action;
        // otherwise the first tick after the motion end flips both flags together, so it happens
        // once.
        if (!MyStatus.isFinishedHide && !isActionEnd && MotionMgr.isMotionEnd(arg.LayerIndex)) {
          MyStatus.isFinishedHide = true;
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
      public static readonly uint AttackReadyEnd = MotionDelegate.makeHash("AttackReadyEnd");
    }
  } //end clas AttackReadyEnd
}
