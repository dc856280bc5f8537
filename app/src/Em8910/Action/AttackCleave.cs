/*
 * Em8910 tentacle cleave: request clears IsAutoActionEnd and asks for the tentacle-specific cleave
 * state tagged AttackCleave. While that tag runs, the Run handler marks the action ended once the
 * motion nears its end.
 */
using System;

namespace app.Em8910.Action {
  //AttackCleave
  public class AttackCleave : Base {
    public override int ID {
      get { return ActionID.AttackCleave;}
    }
    public override int Category {get {return app.Enemy.Action.Category.Attack;}}
    /// <summary>
    /// Adds no rule of its own; transitions follow the base check.
    /// </summary>
    public override bool isPermitToNext(ActionCode next) {
      return base.isPermitToNext(next);
    }

    public override bool request(ActionCode actionCode) {
      IsAutoActionEnd = false;
      return this.requestMotionFsmState(
        getExtendedStateName("AttackCleave"),
        Tag.AttackCleave,
        20.0f,
        true,
        0.0f
      );
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.AttackCleave);
      param.Enter = delegate (MotionDelegate.HandlerArg arg) {
      };
      param.Run = delegate (MotionDelegate.HandlerArg arg) {
        //モーションの最終20フレームに入った＝アクション終了
        if (isNearlyMotionEnd(arg.LayerIndex)) {
          // Set again on every Run tick inside that window, not just once.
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
      public static readonly uint AttackCleave = MotionDelegate.makeHash("AttackCleave");
    }
  } //end clas AttackCleave
}
