/*
 * Top-level goal for the discovered state, allowed to start only while the status reports
 * discovery. On activation it registers three flow goals, each gated on a different battle4State
 * value, plus two interrupt goals: the kill-grapple flow and the handicap flow. The flows advance
 * battle4State themselves, so the flow picked here follows that shared state. Processing fails
 * this goal once discovery is lost while the character is moving.
 */
namespace app.Em2000.Goal
{
  using app.AI;
  using app.AI.CommonEvaluator;
  using app.Em2000.Action;
  using app.Em2000.Evaluator;
  using via.navigation;

  /// <summary>
  /// チャプター４　ゲーム会社の襲撃感知
  /// ターゲットに主導権
  /// </summary>
  public class Battle4Discovery : Base
  {

    public override bool precondition()
    {
      return MyStatus.isDiscovery;
    }

    /// <summary>
    /// 自身をアクティベート
    /// </summary>
    protected override void activateOwn()
    {
      base.activateOwn();

      // ターゲットのAITarget
      var aiTarget = new AITarget();
      aiTarget.TargetObj = Target;

      SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;


      // The three conditions compare battle4State against different values, so at most one of
      // these flows qualifies at a time.
      Battle4ThirdFlow flow3 = new Battle4ThirdFlow();
      flow3.evaluation.addEvaluator(new ConditionEvaluator(() => Context.memory.chapter1Battle4.battle4State == Battle4State.ThirdFlow));
      SubGoalUpdater.addBasicGoal(flow3);

      var flow2 = new Battle4SecondFlow();
      flow2.evaluation.addEvaluator(new ConditionEvaluator(() => Context.memory.chapter1Battle4.battle4State == Battle4State.SecondFlow));
      SubGoalUpdater.addBasicGoal(flow2);

      var flow1 = new Battle4FirstFlow();
      flow1.evaluation.addEvaluator(new ConditionEvaluator(() => Context.memory.chapter1Battle4.battle4State == Battle4State.FirstFlow));
      SubGoalUpdater.addBasicGoal(flow1);


      // 割り込みゴールの選択
      SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;


      // プレイヤーを掴んで殺す
      var grapple = new Battle4KillGrappleFlow();
      grapple.evaluation.addEvaluator(new IsTargetDeadEvaluator());
      // The kill grapple is held back while a chainsaw run attack is in progress, even when the
      // IsTargetDeadEvaluator condition holds.
      grapple.evaluation.addEvaluator(new ConditionEvaluator(() => !MyAction.isChainsawRunAttack));
      SubGoalUpdater.addInterruptGoal(grapple);

      // プレイヤーとの戦闘力を調整する
      var flow = new Battle4HandicapFlow();
      // isHandicapping is shared memory, so the handicap flow can interrupt whichever stage flow
      // is running.
      flow.evaluation.addEvaluator(new ConditionEvaluator(() => Context.memory.chapter1Battle4.isHandicapping));
      SubGoalUpdater.addInterruptGoal(flow);
    }

    
    protected override bool processOwn()
    {
      // Both checks are needed: losing discovery while standing still does not fail the goal.
      if (!MyStatus.isDiscovery && MyStatus.IsMove)
      {
        // 感知状態でなくなったら、失敗に
        this.sendFailEvent();
        return true;
      }

      return false;
    }
  }
}
