/*
 * Pursuit while not in the discovered state. Each walk goal forces the player as its target, and
 * the variant follows battle4State: action type 2 for ThirdFlow, 1 for SecondFlow, and 0
 * otherwise. The goal succeeds as soon as discovery status is set.
 */
namespace app.Em2000.Goal
{
  using app.AI;
  using app.Em2000.Action;
  using app.Em2000.Evaluator;

  /// <summary>
  /// 攻撃を受けて接敵状態
  /// </summary>
  public class Battle4UnDiscovery : Base
  {
    public override bool precondition()
    {
      // Always allowed to start.
      return true;
    }

    /// <summary>
    /// 自身をアクティベート
    /// </summary>
    protected override void activateOwn()
    {
      base.activateOwn();

      SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;


      // プレイヤーを追う
      var chainsawWalk2 = new Battle4ChainsawWalk(2);
      // Forcing the player as target makes the chase head for the player.
      chainsawWalk2.isForceTargetPlayer = true;
      chainsawWalk2.evaluation.addEvaluator(new ConditionEvaluator(() => Context.memory.chapter1Battle4.battle4State == Battle4State.ThirdFlow));
      SubGoalUpdater.addBasicGoal(chainsawWalk2);

      // プレイヤーを追う
      var chainsawWalk1 = new Battle4ChainsawWalk(1);
      chainsawWalk1.isForceTargetPlayer = true;
      chainsawWalk1.evaluation.addEvaluator(new ConditionEvaluator(() => Context.memory.chapter1Battle4.battle4State == Battle4State.SecondFlow));
      SubGoalUpdater.addBasicGoal(chainsawWalk1);
      
      // プレイヤーを追う
      var chainsawWalk0 = new Battle4ChainsawWalk(0);
      chainsawWalk0.isForceTargetPlayer = true;
      // No condition is added, so this type 0 walk covers FirstFlow and any other state not
      // matched above.
      SubGoalUpdater.addBasicGoal(chainsawWalk0);
    }
    
    protected override bool processOwn()
    {
      // Success here hands control back once discovery is regained.
      if (MyStatus.isDiscovery)
      {
        // 感知状態になったら成功状態へ
        this.sendSuccessEvent();
        return true;
      }

      return false;
    }
  }
}
