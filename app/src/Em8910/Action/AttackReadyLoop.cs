/*
 * Holds the ready loop motion between attacks. Its handlers are empty and nothing here sets
 * isActionEnd, so the action lasts until a permitted action replaces it.
 */
using System;

namespace app.Em8910.Action {
  //AttackReadyLoop
  public class AttackReadyLoop : Base {
    public override int ID {
      get { return ActionID.AttackReadyLoop;}
    }
    /// <summary>
    /// Besides the Base list, the loop may hand over to the cleave, pierce and pounding-start
    /// attacks; AttackReadyDamage is also allowed by Base, and every other code falls through to
    /// Base.
    /// </summary>
    public override bool isPermitToNext(ActionCode next) {
      //遠距離攻撃へ移行可
      if (next.No == ActionID.AttackCleave) return true;
      if (next.No == ActionID.AttackPierce) return true;
      if (next.No == ActionID.AttackReadyDamage) return true;
      if (next.No == ActionID.AttackPoundingStart) return true;
      return base.isPermitToNext(next);
    }

    public override bool request(ActionCode actionCode) {
      IsAutoActionEnd = false;
      return this.requestMotionFsmState(
        getExtendedStateName("AttackReadyLoop"),
        Tag.AttackReadyLoop,
        20.0f,
        false,
        0.0f
      );
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.AttackReadyLoop);
      param.Enter = delegate (MotionDelegate.HandlerArg arg) {
      };
      param.Run = delegate (MotionDelegate.HandlerArg arg) {
      };
      param.Exit = delegate (MotionDelegate.HandlerArg arg) {
      };
    }

    // =========
    // モーションタグ定義
    // =========
    public class Tag {
      public static readonly uint AttackReadyLoop = MotionDelegate.makeHash("AttackReadyLoop");
    }
  } //end clas AttackReadyLoop
}
