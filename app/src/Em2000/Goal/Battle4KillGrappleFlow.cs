/*
 * Interrupt flow that picks a kill grapple, re-chosen every frame. The back-stab grapple qualifies
 * when MathEx.isBackDeg accepts this character's position against the target's transform. The
 * slash grapple needs a slash attack that hit to grapple, and the stab grapple needs any grapple
 * hit. A walk goal with action type 1 and no added condition comes last.
 */
namespace app.Em2000.Goal
{
  using app.AI;
  using app.AI.CommonEvaluator;
  using app.Em2000.Action;
  using app.Em2000.Evaluator;
  using via.navigation;

  /// <summary>
  /// プレイヤーを掴んで殺すフロー
  /// </summary>
  public class Battle4KillGrappleFlow : Base
  {
    protected override void activateOwn()
    {
      base.activateOwn();

      // ターゲットのAITarget
      var aiTarget = new AITarget();
      aiTarget.TargetObj = Target;

      SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
      // EveryFrame reselection lets the chosen kill goal change as positions and the hit flags
      // change.
      SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

      // 状況に応じて殺すノードを発生させる
      var backStab = new Battle4BackStabGrapple();
      backStab.evaluation.addEvaluator(new ConditionEvaluator(() => MathEx.isBackDeg(Target.Transform, Context.GameObject.Transform.Position, 180f)));
      SubGoalUpdater.addBasicGoal(backStab);

      // Its conditions include all of the stab grapple's, so it sits ahead of it. A grapple hit
      // from a slash can then pick this goal instead of the stab.
      var slash = new Battle4SlashGrapple();
      slash.evaluation.addEvaluator(new ConditionEvaluator(() => MyAction.isSlashAttack));
      slash.evaluation.addEvaluator(new ConditionEvaluator(() => MyAction.isHitAttackToGrapple));
      SubGoalUpdater.addBasicGoal(slash);

      var stab = new Battle4StabGrapple();
      stab.evaluation.addEvaluator(new ConditionEvaluator(() => MyAction.isHitAttackToGrapple));
      SubGoalUpdater.addBasicGoal(stab);
      
      // No condition is added, so the walk remains available when none of the kill goals qualify.
      var chainsaw = new Battle4ChainsawWalk(1);
      SubGoalUpdater.addBasicGoal(chainsaw);
    }
    

  }
}
