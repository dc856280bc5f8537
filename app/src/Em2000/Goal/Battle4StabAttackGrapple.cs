/*
 * Runs a long-reach stab that can turn into a kill grab. setupEvaluation gives the goal two
 * evaluator groups built from the same range and angle. activateOwn nests three stab goals that
 * are rescored every frame, and terminateOwn puts the goal to sleep for StabAttackSleepTime once
 * it ends. precondition never blocks the goal.
 */
namespace app.Em2000.Goal
{
  using AI;
  using app.Em2000.Action;
  using app.Em2000.Evaluator;

  /// <summary>
  /// プレイヤーを突く
  /// </summary>
  public class Battle4StabAttackGrapple : Base
  {
    /// <summary>
    /// ゴールが始められるかチェック
    /// </summary>
    /// <returns>始められるかどうか</returns>
    public override bool precondition()
    {
      return true;
    }

    /// <summary>
    /// 評価方法設定（複数のAIターゲットを持ちたいので、このような処理になっています）
    /// </summary>
    public void setupEvaluation(AITarget aiTarget, float attackRange, float frontAngle)
    {
      evaluation.addEvaluator(0, new ChainsawAttackEvaluator(aiTarget, attackRange, frontAngle, false));
      evaluation.addEvaluator(0, new IsTargetDamageEvaluator() { IsInverse = true });
      evaluation.addEvaluator(0, new IsOnTargetFrontSide(180f));

      // Group 1 repeats the range, angle and undamaged checks, but swaps the front-side check for
      // the dying-player check.
      evaluation.addEvaluator(1, new ChainsawAttackEvaluator(aiTarget, attackRange, frontAngle, false));
      evaluation.addEvaluator(1, new IsTargetDamageEvaluator() { IsInverse = true });
      evaluation.addEvaluator(1, new IsPlayerDyingEvaluator());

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
      // Rescoring every frame lets a grapple take over as soon as the stab's grapple-hit flag
      // turns on.
      SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

      // プレイヤーの背中側なら、バックスタブ
      var backStab = new Battle4BackStabGrapple();
      backStab.evaluation.addEvaluator(new IsTargetDeadEvaluator());
      backStab.evaluation.addEvaluator(new ConditionEvaluator(() => MyAction.isHitAttackToGrapple));

      // 突き攻撃中
      backStab.evaluation.addEvaluator(new ConditionEvaluator(() => MyAction.isStabAttack));

      // プレイヤーの背中側
      backStab.evaluation.addEvaluator(new ConditionEvaluator(() => MathEx.isBackDeg(Target.Transform, Context.GameObject.Transform.Position, 180f)));

      // With FirstScore the order matters. The back stab is listed before the plain stab grapple,
      // so it wins when both pass.
      SubGoalUpdater.addBasicGoal(backStab);
      
      // プレイヤーを突く
      var stab = new Battle4StabGrapple();
      stab.evaluation.addEvaluator(new IsTargetDeadEvaluator());
      stab.evaluation.addEvaluator(new ConditionEvaluator(() => MyAction.isStabAttack));
      stab.evaluation.addEvaluator(new ConditionEvaluator(() => MyAction.isHitAttackToGrapple));
      SubGoalUpdater.addBasicGoal(stab);

      // 通常の突き
      var stabAttack = new Battle4StabAttack();
      // No evaluator is added, so the plain stab is the fallback while no grapple condition holds.
      SubGoalUpdater.addBasicGoal(stabAttack);
    }

    /// <summary>
    /// 終わったとき一回だけ来る
    /// </summary>
    protected override void terminateOwn()
    {
      // 攻撃終了後にスリープ
      toSleep(Context.battleDirective.chapter1Battle4.StabAttackSleepTime);
    }
  }
}
