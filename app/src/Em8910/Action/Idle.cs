/*
 * Plays the looping idle motion for the current tentacle; any action may follow it, and its empty
 * handlers never mark it finished.
 */
using System;

namespace app.Em8910.Action {
  //アイドル
  public class Idle : Base {
    public override int ID {
      get { return ActionID.Idle; } 
    }
    public override bool isPermitToNext(ActionCode next) {
      // Returns true without consulting Base, so any requested action can replace idle.
      return true;
    }

    public override bool request(ActionCode actionCode) {
      IsAutoActionEnd = false;
      return this.requestMotionFsmState(
        getExtendedStateName("Idle"),
        Tag.Idle,
        20.0f,
        true,
        0.0f
      );
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.Idle);
      param.Enter = delegate (MotionDelegate.HandlerArg arg) {};
      param.Run = delegate (MotionDelegate.HandlerArg arg) {};
      param.Exit = delegate (MotionDelegate.HandlerArg arg) {};
    }

    // =========
    // モーションタグ定義
    // =========
    public class Tag {
      public static readonly uint Idle = MotionDelegate.makeHash("Idle");
    }
  }
}
