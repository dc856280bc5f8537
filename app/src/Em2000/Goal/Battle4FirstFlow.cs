/*
 * First stage of the battle. It chases the target with a walk goal using action type 0, and allows
 * grapple, slash and pillar-destroying interrupts. Each frame it counts down the shared first-flow
 * timer. Once health drops to FirstFlowEndHP or the timer runs out, and no attack is in progress,
 * it calls toNextState and succeeds, so Battle4Discovery's state conditions select a different
 * flow.
 */
namespace app.Em2000.Goal
{
  using app.AI;
  using app.AI.CommonEvaluator;
  using app.Em2000.Action;
  using app.Em2000.Evaluator;
  using via.navigation;

  /// <summary>
  /// 戦闘フロー改　開始時
  /// </summary>
  public class Battle4FirstFlow : Base
  {
    protected override void activateOwn()
    {
      base.activateOwn();

      // ターゲットのAITarget
      var aiTarget = new AITarget();
      aiTarget.TargetObj = Target;

      SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

      // プレイヤーを追う
      SubGoalUpdater.addBasicGoal(new Battle4ChainsawWalk(0));


      
      // 割り込みゴールの選択
      SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
      // Unlike the kill-grapple flow, interrupts here are checked on the Permitted cycle rather
      // than every frame.
      SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

      // プレイヤーに抱きつく
      var grapple = Pool.clearFetch(14) as Battle4CloseRangeGrapple;
      grapple.setupEvaluation(aiTarget, Context.battleDirective.chapter1Battle4.NearestRange, 120f, 0f);
      SubGoalUpdater.addInterruptGoal(grapple);
      
      // プレイヤーを攻撃する
      var slash = Pool.clearFetch(11) as Battle4SlashAttack;
      slash.setupEvaluation(aiTarget, Context.battleDirective.chapter1Battle4.SlashRange);
      SubGoalUpdater.addInterruptGoal(slash);

      // 扉を破壊
      var destroyPillar = new Battle4DestroyPillar(aiTarget);
      SubGoalUpdater.addInterruptGoal(destroyPillar);
    }
    
    protected override bool processOwn()
    {
      // The timer lives in shared memory rather than in this goal, so time already spent carries
      // over if this flow is activated again.
      Context.memory.chapter1Battle4.firstFlowTimer -= via.Application.ElapsedSecond;
      // Either condition is enough. For example, health 480 with FirstFlowEndHP 500 ends the flow
      // even if the timer still has time left.
      if (MyStatus.health <= Context.battleDirective.chapter1Battle4.FirstFlowEndHP || Context.memory.chapter1Battle4.firstFlowTimer <= 0f)
      {
        // If an attack is running, the flow keeps returning false and re-checks every frame until
        // the attack ends.
        if (!MyStatus.IsAttack)
        {
          // HPが規定より下がったら、ステートを変更し次のフローへ
          Context.memory.chapter1Battle4.toNextState();
          this.sendSuccessEvent();
          return true;
        }
      }

      return false;
    }
  }
}
