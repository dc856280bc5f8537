/*
 * Battle-end cleave for an Em8910 tentacle: request clears IsAutoActionEnd and picks the right or
 * left cleave motion by which upper tentacle this is, tagged AttackBattleEnd. The registered
 * handlers are empty, so nothing in this class sets isActionEnd.
 */
using System;

namespace app.Em8910.Action {
  //BattleEnd
  public class AttackBattleEnd : Base {
    public override int ID {
      get { return ActionID.AttackBattleEnd;}
    }
    public override int Category {get {return app.Enemy.Action.Category.Attack;}}
    public override bool request(ActionCode actionCode) {
      // Cleared before either branch, so it stays false even when request returns false for other
      // limbs.
      IsAutoActionEnd = false;
      // These state names are fixed and do not go through getExtendedStateName.
      if(MyStatus.tentacleNo == StatusFlags.EnemyEm8910.TentacleNo.RightUpper) {
        return this.requestMotionFsmState(
          "AttackCleave_v2_R",
          Tag.AttackBattleEnd,
          20.0f,
          true,
          0.0f
        );
      } else if (MyStatus.tentacleNo == StatusFlags.EnemyEm8910.TentacleNo.LeftUpper) {
        return this.requestMotionFsmState(
          "AttackCleave_v2_L",
          Tag.AttackBattleEnd,
          20.0f,
          true,
          0.0f
        );
      }
      // Reached for every limb other than RightUpper and LeftUpper.
      return false;

    }

    /// <summary>
    /// Only the tag hash matters here; the empty handlers add no per-frame work.
    /// </summary>
    public override void registerProcess(MotionDelegate.AddTagHandlerParam param) {
      param.Hashes.Add(Tag.AttackBattleEnd);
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
      public static readonly uint AttackBattleEnd = MotionDelegate.makeHash("AttackBattleEnd");
    }
  } //end clas AttackBattleEnd
}
