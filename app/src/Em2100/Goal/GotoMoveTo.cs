/*
 * Moves toward aiTarget, jogging while the target is beyond GotoJogDistance (8 m) and otherwise
 * through a Walk goal with distanceRate 1. Both sub-goals are added again on each activation.
 */
using via;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em2100.Goal
{
  /// <summary>
  /// 指定ゲームオブジェクトに向かうAI管理アクション
  /// </summary>
  public class GotoMoveTo : MoveToBase
  {
    public const float GotoJogDistance = 8f;   // 8m
    public const float GotoRunDistance = 15f; // 15m

    protected override void activateOwn()
    {
      base.activateOwn();

      SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
      SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

      var goalJog = new Jog(Mem);
      goalJog.evaluation.addEvaluator(
        new CommonEvaluator.OutRange(aiTarget, GotoJogDistance, true));  // GotoJogDistance以上で有効
      SubGoalUpdater.addBasicGoal(goalJog);

      var goalWalk = new Walk(Mem) { distanceRate = 1 };
      SubGoalUpdater.addBasicGoal(goalWalk);
    }
  }

}
