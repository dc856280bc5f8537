/*
 * Plays the forward-move motion for the current tentacle with empty handlers; it keeps the Base
 * transition rules and, unlike most actions here, does not touch IsAutoActionEnd in request.
 */
using System;

namespace app.Em8910.Action {
  //前進
  public class MoveForward : Base {
    public override int ID {
      get { return ActionID.MoveForward; } 
    }
    public override bool request(ActionCode actionCode) {
      // The state name is built from "Move-F" while the tag hash comes from "MoveForward", so the
      // two strings differ.
      return this.requestMotionFsmState(
        getExtendedStateName("Move-F"),
        Tag.MoveForward,
        20.0f,
        true,
        0.0f
      );
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.MoveForward);
      param.Enter = delegate (MotionDelegate.HandlerArg arg) {};
      param.Run = delegate (MotionDelegate.HandlerArg arg) {};
      param.Exit = delegate (MotionDelegate.HandlerArg arg) {};
    }

    // =========
    // モーションタグ定義
    // =========
    public class Tag {
      public static readonly uint MoveForward = MotionDelegate.makeHash("MoveForward");
    }
  }
}
