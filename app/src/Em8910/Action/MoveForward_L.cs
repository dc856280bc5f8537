/*
 * Plays the left forward-move motion for the current tentacle with empty handlers; it keeps the
 * Base transition rules and does not touch IsAutoActionEnd in request.
 */
using System;

namespace app.Em8910.Action {
  //前進
  public class MoveForward_L : Base {
    public override int ID {
      get { return ActionID.MoveForward_L; } 
    }
    public override bool request(ActionCode actionCode) {
      // The suffix follows "Move-F_L"; for example, the Left tentacle requests "Move-F_L_L", while
      // the tag hash uses "MoveForward_L".
      return this.requestMotionFsmState(
        getExtendedStateName("Move-F_L"),
        Tag.MoveForward_L,
        20.0f,
        true,
        0.0f
      );
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.MoveForward_L);
      param.Enter = delegate (MotionDelegate.HandlerArg arg) {};
      param.Run = delegate (MotionDelegate.HandlerArg arg) {};
      param.Exit = delegate (MotionDelegate.HandlerArg arg) {};
    }

    // =========
    // モーションタグ定義
    // =========
    public class Tag {
      public static readonly uint MoveForward_L = MotionDelegate.makeHash("MoveForward_L");
    }
  }
}
