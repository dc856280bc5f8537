/*
 * Runs toward the target with a chainsaw run goal until the run slash resolves. Success is sent
 * when the run-slash grapple terminates, when the slash terminates without a grapple hit, or when
 * this character takes damage. precondition always allows the flow to start.
 */
namespace app.Em2000.Goal
{
  using app.AI;
  using app.AI.CommonEvaluator;
  using app.Em2000.Action;
  using app.Em2000.Evaluator;
  using via.navigation;

  /// <summary>
  /// プレイヤーの攻撃で仰け反ったか、一定時間たった場合に行動する
  /// </summary>
  public class Battle4RunSlashAttackFlow : Base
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
    /// 自身をアクティベート
    /// </summary>
    protected override void activateOwn()
    {
      base.activateOwn();

      // ターゲットのAITarget
      var aiTarget = new AITarget();
      aiTarget.TargetObj = Target;


      // メインゴール
      SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

      // 攻撃が始まるまでプレイヤーにつかず離れず
      var chainsaw = new Battle4ChainsawRun(0.1f);
      SubGoalUpdater.addBasicGoal(chainsaw);


      // 割り込みゴールの選択
      SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
      // Checking interrupts every frame lets the grapple take over as soon as the hit flag is
      // raised during the slash.
      SubGoalUpdater.interruptGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

      // プレイヤーに攻撃を当てたら、次のノードへ移行する
      var grapple = new Battle4RunSlashGrapple();
      grapple.evaluation.addEvaluator(new ConditionEvaluator(() => MyAction.isHitAttackToGrapple));
      grapple.TerminateHandler += () => { this.sendSuccessEvent(); };
      SubGoalUpdater.addInterruptGoal(grapple);

      // プレイヤーに攻撃を当てる
      var slash = Pool.clearFetch(10) as Battle4AttackBase;
      slash.evaluation.addEvaluator(new ConditionEvaluator(() => MyStatus.IsMoveRun));
      slash.evaluation.addEvaluator(new InRange(aiTarget, Context.battleDirective.chapter1Battle4.RunSlashRange, false));
      slash.target = Target;
      // When the slash grappled, success comes from the grapple goal's terminate handler instead.
      slash.TerminateHandler += () => { if (!MyAction.isHitAttackToGrapple) { this.sendSuccessEvent(); } };
      SubGoalUpdater.addInterruptGoal(slash);
    }


    /// <summary>
    /// ダメージを受けたら終了
    /// </summary>
    /// <returns>Trueを返すと、ゴールの実行を終了。Falseだとゴールを実行し続ける</returns>
    protected override bool processOwn()
    {
      // Taking damage ends the flow as a success, not a failure, so callers waiting on
      // SuccessHandler, such as Battle4StartAttackFlow, continue too.
      if (MyStatus.IsDamage)
      {
        this.sendSuccessEvent();
        return true;
      }

      return false;
    }
  }
}
