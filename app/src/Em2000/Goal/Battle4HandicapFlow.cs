/*
 * Interrupt flow that runs while isHandicapping is set. It chases with walk action type 0 and
 * allows grapple, mount and short-range slash interrupts, with mount blocked during the FirstFlow
 * state. It caches the target's character status at activation. While the target is damaged it
 * keeps running; otherwise it succeeds once the shared handicapTimer reports done and the
 * character is neither attacking nor grappling.
 */
namespace app.Em2000.Goal
{
  using app.AI;
  using app.AI.CommonEvaluator;
  using app.Em2000.Action;
  using app.Em2000.Evaluator;
  using via.navigation;

  /// <summary>
  /// プレイヤーとの戦闘力を調整する
  /// </summary>
  public class Battle4HandicapFlow : Base
  {
    /// <summary>
    /// ターゲットのステータス。ターゲットがdamageの間は、このゴールを終了させない
    /// </summary>
    ICharacterStatus TargetStatus;

    /// <summary>
    /// 自身をアクティベート
    /// </summary>
    protected override void activateOwn()
    {
      // TargetStatus is fetched here, after base activation, so it is refreshed each time the flow
      // is activated.
      base.activateOwn();

      // ターゲットキャラのステータス
      TargetStatus = Util.getCharacterStatus<ICharacterStatus>(Context.Target);

      // ターゲットのAITarget
      var aiTarget = new AITarget();
      aiTarget.TargetObj = Target;

      SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

      // プレイヤーを追う
      SubGoalUpdater.addBasicGoal(new Battle4ChainsawWalk(0));



      // 割り込みゴールの選択
      SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
      SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

      // プレイヤーに抱きつく
      var grapple = Pool.clearFetch(14) as Battle4CloseRangeGrapple;
      grapple.setupEvaluation(aiTarget, Context.battleDirective.chapter1Battle4.NearestRange, 120f, 0f);
      SubGoalUpdater.addInterruptGoal(grapple);

      // プレイヤーを押し倒す
      var mount = Pool.clearFetch(15) as Battle4Mount;
      mount.setupEvaluation(aiTarget, Context.battleDirective.chapter1Battle4.MountRange, 120f, Context.battleDirective.chapter1Battle4.MountInRangeTime);
      // This extra condition keeps mount out of the handicap flow while the first stage is active,
      // matching Battle4FirstFlow, which registers no mount.
      mount.evaluation.addEvaluator(new ConditionEvaluator(() => Context.memory.chapter1Battle4.battle4State != Battle4State.FirstFlow));
      SubGoalUpdater.addInterruptGoal(mount);

      // プレイヤーを攻撃する
      var slash = Pool.clearFetch(11) as Battle4SlashAttack;
      // Uses ShortSlashRange instead of the SlashRange used by the stage flows.
      slash.setupEvaluation(aiTarget, Context.battleDirective.chapter1Battle4.ShortSlashRange);
      SubGoalUpdater.addInterruptGoal(slash);
    }

    /// <summary>
    /// 戦闘力調整の時間指定
    /// </summary>
    /// <returns>Trueを返すと、ゴールの実行を終了。Falseだとゴールを実行し続ける</returns>
    protected override bool processOwn()
    {
      // If the target has no ICharacterStatus, this hold is skipped and only the timer and attack
      // checks decide.
      if (TargetStatus != null && TargetStatus.IsDamage)
      {
        // ターゲットがダメージ状態の場合、ゴールを実行し続ける
        return false;
      }

      // Because of the early return above, the timer is not polled while the target is damaged.
      // With &&, the attack and grapple checks only matter once checkUpdate returns true.
      if (Context.memory.chapter1Battle4.handicapTimer.checkUpdate(false) &&
        !MyStatus.IsAttack && !MyStatus.IsGrapple)
      {
        // ハンディキャップフラグ用のタイマーが終わった＆攻撃状態以外なら、ハンディキャップ終了
        this.sendSuccessEvent();
        return true;
      }

      return false;
    }
  }
}
