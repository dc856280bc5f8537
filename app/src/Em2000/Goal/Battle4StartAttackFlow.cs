/*
 * Opening run attack of the battle. If the target is already damaged, it marks didStartAttack and
 * succeeds at once. Otherwise it registers a run-slash flow whose success marks didStartAttack and
 * succeeds this goal, then senses the target directly. Losing discovery while moving also marks
 * didStartAttack, but fails the goal.
 */
namespace app.Em2000.Goal
{
  using app.AI;
  using app.AI.CommonEvaluator;
  using app.Em2000.Action;
  using app.Em2000.Evaluator;
  using via.navigation;

  /// <summary>
  /// 戦闘開始時の走り攻撃
  /// </summary>
  public class Battle4StartAttackFlow : Base
  {
    public override bool precondition()
    {
      return true;
    }

    /// <summary>
    /// 自身をアクティベート
    /// </summary>
    protected override void activateOwn()
    {
      base.activateOwn();

      // ターゲットキャラのステータス
      var targetStatus = Util.getCharacterStatus<ICharacterStatus>(Target);
      if (targetStatus.IsDamage)
      {
        // ターゲットがダメージ状態なら、開始攻撃は済んだことにする
        Context.memory.chapter1Battle4.didStartAttack = true;
        this.sendSuccessEvent();
        // Returning here skips the subgoal setup and the direct sensing.
        return;
      }

      SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

      // 走って攻撃する
      var runSlashFlow = new Battle4RunSlashAttackFlow();
      runSlashFlow.SuccessHandler += () =>
      {
        Context.memory.chapter1Battle4.didStartAttack = true;
        this.sendSuccessEvent();
      };
      // didStartAttack is set in the handler before success is sent, so it is already true when
      // this goal reports success.
      SubGoalUpdater.addBasicGoal(runSlashFlow);

      // ターゲットを直接感知する
      Context.visionSensor.senseDirect(Target);
    }

    protected override bool processOwn()
    {
      if (!MyStatus.isDiscovery && MyStatus.IsMove)
      {
        // 感知状態でなくなったら、失敗に
        Context.memory.chapter1Battle4.didStartAttack = true;
        this.sendFailEvent();
        return true;
      }

      return false;
    }
  }
}
