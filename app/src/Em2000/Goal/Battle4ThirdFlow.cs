/*
 * Third stage of the battle. Its basic goal is the walking flow, and a run-slash flow interrupts
 * once the target has stayed outside RunStartRange for RunStartTime and this character is on the
 * target's front side.
 */
namespace app.Em2000.Goal
{
  using app.AI;
  using app.AI.CommonEvaluator;
  using app.Em2000.Action;
  using app.Em2000.Evaluator;
  using via.navigation;

  /// <summary>
  /// 戦闘フロー　３段目
  /// </summary>
  public class Battle4ThirdFlow : Base
  {
    protected override void activateOwn()
    {
      base.activateOwn();
      var aiTarget = new AITarget();
      aiTarget.TargetObj = Target;

      SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
      SubGoalUpdater.addBasicGoal(new Battle4ThirdWalkFlow());


      // 割込みゴール
      SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;

      // 一定距離離れてたら走って攻撃する
      var runSlashFlow = new Battle4RunSlashAttackFlow();
      // positiveTime makes the out-of-range condition hold for RunStartTime before it counts, so
      // brief gaps do not trigger a run.
      runSlashFlow.evaluation.addEvaluator(new OutRange(aiTarget, Context.battleDirective.chapter1Battle4.RunStartRange, false) { positiveTime = Context.battleDirective.chapter1Battle4.RunStartTime });
      runSlashFlow.evaluation.addEvaluator(new IsOnTargetFrontSide(180));
      SubGoalUpdater.addInterruptGoal(runSlashFlow);
    }


  }
}
