/*
 * Battle flow for the chapter 4 president's room. It walks after the target with action type 1,
 * re-chosen every frame, and interrupts with slash, long stab and long step slash. These reuse the
 * chapter1Battle4 directive ranges. It has no grapple, mount or pillar goals, and processOwn
 * always returns false, so it never ends by itself.
 */
namespace app.Em2000.Goal
{
  using app.AI;
  using app.Em2000.Action;
  using app.Em2000.Evaluator;
  using via.navigation;

  /// <summary>
  /// チャプター4大統領室の戦闘フロー
  /// </summary>
  public class Chapter43BattleFlow : Base
  {
    protected override void activateOwn()
    {
      base.activateOwn();

      // ターゲットのAITarget
      var aiTarget = new AITarget();
      aiTarget.TargetObj = Target;

      SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
      // EveryFrame reselection applies only to the chase goal; interrupts use the Permitted cycle
      // set below.
      SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

      // プレイヤーを追う
      var chainsaw = new Battle4ChainsawWalk(1);
      SubGoalUpdater.addBasicGoal(chainsaw);



      // 割り込みゴールの選択
      SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
      SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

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
      // The step slash's terminate step sends the character to sleep for StepAttackSleepTime after
      // each use here as well.
      stepAttackLong.setupEvaluation(aiTarget, Context.battleDirective.chapter1Battle4.StepAttackLongRange, 180f, Context.battleDirective.chapter1Battle4.StepAttackInRangeTime);
      SubGoalUpdater.addInterruptGoal(stepAttackLong);
    }
    
    protected override bool processOwn()
    {
      // Always false: ending this battle is left to whatever removes the goal.
      return false;
    }
  }
}
