/*
 * Second stage of the battle. It chases with walk action type 1 and allows grapple, mount, slash,
 * long-reach stab and pillar-destroying interrupts. Mount and long stab are added on top of the
 * first stage's set. Each frame it counts down the shared second-flow timer. When health reaches
 * SecondFlowEndHP or the timer runs out, and no attack is running, it calls toNextState and
 * succeeds.
 */
namespace app.Em2000.Goal
{
  using app.AI;
  using app.AI.CommonEvaluator;
  using app.Em2000.Action;
  using app.Em2000.Evaluator;
  using via.navigation;

  /// <summary>
  /// 戦闘フロー　２段目
  /// </summary>
  public class Battle4SecondFlow : Base
  {
    protected override void activateOwn()
    {
      base.activateOwn();

      // ターゲットのAITarget
      var aiTarget = new AITarget();
      aiTarget.TargetObj = Target;

      SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

      // プレイヤーを追う
      SubGoalUpdater.addBasicGoal(new Battle4ChainsawWalk(1));



      // 割り込みゴールの選択
      SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
      SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

      // プレイヤーに抱きつく
      var grapple = Pool.clearFetch(14) as Battle4CloseRangeGrapple;
      grapple.setupEvaluation(aiTarget, Context.battleDirective.chapter1Battle4.NearestRange, 120f, 0f);
      SubGoalUpdater.addInterruptGoal(grapple);

      // プレイヤーを押し倒す
      var mount = Pool.clearFetch(15) as Battle4Mount;
      // Mount needs the target in MountRange within a 120 degree front angle for MountInRangeTime.
      mount.setupEvaluation(aiTarget, Context.battleDirective.chapter1Battle4.MountRange, 120f, Context.battleDirective.chapter1Battle4.MountInRangeTime);
      SubGoalUpdater.addInterruptGoal(mount);

      // プレイヤーを攻撃する
      var slash = Pool.clearFetch(11) as Battle4SlashAttack;
      slash.setupEvaluation(aiTarget, Context.battleDirective.chapter1Battle4.SlashRange);
      SubGoalUpdater.addInterruptGoal(slash);

      // プレイヤーを突く（長リーチ）
      var stabLong = Pool.clearFetch(12) as Battle4StabAttackGrapple;
      // The long-reach stab uses StabLongRange with the same 120 degree front angle as the
      // grapple.
      stabLong.setupEvaluation(aiTarget, Context.battleDirective.chapter1Battle4.StabLongRange, 120f);
      SubGoalUpdater.addInterruptGoal(stabLong);

      // 扉を破壊
      var destroyPillar = new Battle4DestroyPillar(aiTarget);
      SubGoalUpdater.addInterruptGoal(destroyPillar);
    }
    
    protected override bool processOwn()
    {
      // The timer is kept in shared memory, so a re-activated second flow continues from the
      // remaining time.
      Context.memory.chapter1Battle4.secondFlowTimer -= via.Application.ElapsedSecond;
      // Either condition ends the stage. For example, with the timer at 3 seconds, health dropping
      // to SecondFlowEndHP still triggers the change.
      if (MyStatus.health <= Context.battleDirective.chapter1Battle4.SecondFlowEndHP || Context.memory.chapter1Battle4.secondFlowTimer <= 0f)
      {
        // While attacking, the flow waits and re-checks on later frames instead of cutting the
        // attack short.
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
