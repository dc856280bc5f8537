/*
 * Plays Em8910's pounding end motion under its extended state name, and ends the action from the
 * tag handler instead of automatically. request turns automatic ending off, so isActionEnd, set by
 * Run once the motion is nearly over, is the only signal that the action is done. isPermitToNext
 * adds nothing to the base rule.
 */
using System;

namespace app.Em8910.Action {
  //AttackPoundingEnd: the pounding end (raises the tentacle back); ends near its motion end
  public class AttackPoundingEnd : Base {
    public override int ID {
      get { return ActionID.AttackPoundingEnd;}
    }
    public override bool isPermitToNext(ActionCode next) {
      return base.isPermitToNext(next);
    }

    public override bool request(ActionCode actionCode) {
      IsAutoActionEnd = false;
      return this.requestMotionFsmState(
        getExtendedStateName("AttackPoundingEnd"),
        Tag.AttackPoundingEnd,
        20.0f,
        true,
        0.0f
      );
    }

    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.AttackPoundingEnd);
      param.Enter = delegate (MotionDelegate.HandlerArg arg) {
      };
      param.Run = delegate (MotionDelegate.HandlerArg arg) {
        //モーションの最終20フレームに入った＝アクション終了
        if (isNearlyMotionEnd(arg.LayerIndex)) {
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
      public static readonly uint AttackPoundingEnd = MotionDelegate.makeHash("AttackPoundingEnd");
    }
  } //end clas AttackPoundingEnd
}
