/*
 * Plays the right forward-move motion for the current tentacle with empty handlers; it keeps the
 * Base transition rules and does not touch IsAutoActionEnd in request.
 */
using System;

namespace app.Em8910.Action {
  //前進
  public class MoveForward_R : Base {
    public override int ID {
      get { return ActionID.MoveForward_R; } 
    }
    public override bool request(ActionCode actionCode) {
      // The suffix follows "Move-F_R"; for example, the Right tentacle requests "Move-F_R_R",
      // while the tag hash uses "MoveForward_R".
      return this.requestMotionFsmState(
        getExtendedStateName("Move-F_R"),
        Tag.MoveForward_R,
        20.0f,
        true,
        0.0f
      );
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.MoveForward_R);
      param.Enter = delegate (MotionDelegate.HandlerArg arg) {};
      param.Run = delegate (MotionDelegate.HandlerArg arg) {};
      param.Exit = delegate (MotionDelegate.HandlerArg arg) {};
    }

    // =========
    // モーションタグ定義
    // =========
    public class Tag {
      public static readonly uint MoveForward_R = MotionDelegate.makeHash("MoveForward_R");
    }
  }
}
