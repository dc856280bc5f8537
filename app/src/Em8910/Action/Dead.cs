/*
 * Plays the death motion and, once it has fully ended, asks the action controller to hide the
 * owner and finishes the action; only Recover may follow.
 */
using System;

namespace app.Em8910.Action {
  //死亡
  public class Dead : Base {
    public override int ID {
      get { return ActionID.Dead; } 
    }
    public override bool isPermitToNext(ActionCode next) {
      if (next.No == ActionID.Recover) return true;
      // Returning false without calling Base blocks the Base transitions as well.
      return false;
    }

    public override bool request(ActionCode actionCode) {
      return this.requestMotionFsmState(
        getExtendedStateName("Dead"),
        Tag.Dead,
        20.0f,
        false,
        0.0f
      );
    }

    public override void start(ActionCode actionCode) {
      base.start(actionCode);
      // Automatic ending is disabled in start here rather than in request, so the Run handler
      // alone ends the action.
      IsAutoActionEnd = false;
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.Dead);
      param.Enter = delegate (MotionDelegate.HandlerArg arg) {
      };
      param.Run = delegate (MotionDelegate.HandlerArg arg) {
        //まだアクションが終わっていないならアクション終了処理
        if (!MyStatus.isFinishedHide && !isActionEnd && MotionMgr.isMotionEnd(arg.LayerIndex)) {
          MyAction.requestHide(true);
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
      public static readonly uint Dead = MotionDelegate.makeHash("Dead");
    }
  } //end clas Dead
}
