/*
 * Plays the looping right-side idle motion for the current tentacle; any action may follow, and
 * its empty handlers never mark it finished.
 */
using System;

namespace app.Em8910.Action {
  // アイドル
  public class Idle_R : Base {
    public override int ID {
      get { return ActionID.Idle_R; } 
    }
    public override bool isPermitToNext(ActionCode next) {
      return true;
    }

    public override bool request(ActionCode actionCode) {
      IsAutoActionEnd = false;
      // The tentacle suffix is appended after "Idle_R"; for example, the Right tentacle requests
      // the state "Idle_R_R".
      return this.requestMotionFsmState(
        getExtendedStateName("Idle_R"),
        Tag.Idle_R,
        20.0f,
        true,
        0.0f
      );
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.Idle_R);
      param.Enter = delegate (MotionDelegate.HandlerArg arg) {};
      param.Run = delegate (MotionDelegate.HandlerArg arg) {};
      param.Exit = delegate (MotionDelegate.HandlerArg arg) {};
    }

    // =========
    // モーションタグ定義
    // =========
    public class Tag {
      public static readonly uint Idle_R = MotionDelegate.makeHash("Idle_R");
    }
  }
}
