/*
 * Walking part of the third stage. It chases with walk action type 2, re-chosen every frame.
 * Interrupts cover grapple, mount, slash, long stab, long step slash and pillar destruction.
 * processOwn always returns false, so this goal never finishes by itself and ends only through its
 * parent.
 */
namespace app.Em2000.Goal
{
  using app.AI;
  using app.AI.CommonEvaluator;
  using app.Em2000.Action;
  using app.Em2000.Evaluator;
  using via.navigation;

  /// <summary>
  /// 戦闘フロー　３段目　歩き時
  /// </summary>
  public class Battle4ThirdWalkFlow : Base
  {
    protected override void activateOwn()
    {
      base.activateOwn();

      // ターゲットのAITarget
      var aiTarget = new AITarget();
      aiTarget.TargetObj = Target;
      
      SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
      // EveryFrame reselection keeps the chase goal current, while interrupts stay on the
      // Permitted cycle below.
      SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

      // プレイヤーを追う
      var chainsaw = new Battle4ChainsawWalk(2);
      SubGoalUpdater.addBasicGoal(chainsaw);



      // 割り込みゴールの選択
      SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
      SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

      // プレイヤーに抱きつく
      var grapple = Pool.clearFetch(14) as Battle4CloseRangeGrapple;
      // A positiveTime of 0 means the grapple needs no time in range before it qualifies.
      grapple.setupEvaluation(aiTarget, Context.battleDirective.chapter1Battle4.NearestRange, 120f, 0f);
      SubGoalUpdater.addInterruptGoal(grapple);

      // プレイヤーを押し倒す
      var mount = Pool.clearFetch(15) as Battle4Mount;
      mount.setupEvaluation(aiTarget, Context.battleDirective.chapter1Battle4.MountRange, 120f, Context.battleDirective.chapter1Battle4.MountInRangeTime);
      SubGoalUpdater.addInterruptGoal(mount);

      // プレイヤーを攻撃する
      var slash = Pool.clearFetch(11) as Battle4SlashAttack;
      slash.setupEvaluation(aiTarget, Context.battleDirective.chapter1Battle4.SlashRange);
      SubGoalUpdater.addInterruptGoal(slash);

      // プレイヤーを突く（長リーチ）
      var stabLong = Pool.clearFetch(12) as Battle4StabAttackGrapple;
      stabLong.setupEvaluation(aiTarget, Context.battleDirective.chapter1Battle4.StabLongRange, 120f);
      SubGoalUpdater.addInterruptGoal(stabLong);

      // プレイヤーを斬る（長リーチ）
      var stepAttackLong = Pool.clearFetch(13) as Battle4StepAttack;
      // The step slash uses a wider 180 degree front angle than the 120 degrees of grapple, mount
      // and stab. It needs the target within StepAttackLongRange for StepAttackInRangeTime.
      stepAttackLong.setupEvaluation(aiTarget, Context.battleDirective.chapter1Battle4.StepAttackLongRange, 180f, Context.battleDirective.chapter1Battle4.StepAttackInRangeTime);
      SubGoalUpdater.addInterruptGoal(stepAttackLong);

      // 扉を破壊
      var destroyPillar = new Battle4DestroyPillar(aiTarget);
      SubGoalUpdater.addInterruptGoal(destroyPillar);
    }

    protected override bool processOwn()
    {
      // Always false: the stage's end is handled outside this goal.
      return false;
    }
  }
}
