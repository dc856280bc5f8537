/*
 * Step slash attack. setupEvaluation adds a range and angle check with a hold time, a check that
 * the target is not damaged, and a front-side check. Activation picks variant 4 within
 * StepAttackMiddleRange or 5 beyond it. Termination sends the character to sleep for
 * StepAttackSleepTime.
 */
namespace app.Em2000.Goal
{
  using app.AI;
  using app.Em2000.Action;
  using app.Em2000.Evaluator;
  using via;

  /// <summary>
  /// プレイヤーを斬る(足踏みステップ付き)
  /// </summary>
  public class Battle4StepAttack : Battle4AttackBase
  {
    int StepType;

    /// <summary>
    /// 評価方法設定（複数のAIターゲットを持ちたいので、このような処理になっています）
    /// </summary>
    public void setupEvaluation(AITarget aiTarget, float attackRange, float frontAngle, float positiveTime)
    {
      // positiveTime comes from the caller; Battle4ThirdWalkFlow and Chapter43BattleFlow pass
      // StepAttackInRangeTime.
      evaluation.addEvaluator(new ChainsawAttackEvaluator(aiTarget, attackRange, frontAngle, false) { positiveTime = positiveTime });
      evaluation.addEvaluator(new IsTargetDamageEvaluator() { IsInverse = true });
      evaluation.addEvaluator(new IsOnTargetFrontSide(180f));
    }

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void doSetup()
    {
      base.doSetup();
      // Variant 4 is a default until activation recomputes it from distance.
      this.ActionCode = new ActionCode((int)ActionNo.Chapter1Battle4SlashAttack, 4);
    }

    /// <summary>
    /// アクティベートされたとき一回だけ来る
    /// </summary>
    protected override void activateOwn()
    {
      float distance = getDistanceXZToTargetRoot();
      // A distance equal to StepAttackMiddleRange gives variant 4. Setting ActionCode before
      // base.activateOwn makes the base activation use the chosen variant.
      if (distance <= Context.battleDirective.chapter1Battle4.StepAttackMiddleRange)
      {
        // 中間距離の場合
        StepType = 4;

      }
      else
      {
        StepType = 5;
      }

      // アクションコードをセット
      this.ActionCode = new ActionCode((int)ActionNo.Chapter1Battle4SlashAttack, StepType);
      // 親クラスの実行
      base.activateOwn();
    }

    protected override void terminateOwn()
    {
      base.terminateOwn();

      // 次に-攻撃が終わったらスリープ
      toSleep(Context.battleDirective.chapter1Battle4.StepAttackSleepTime);
    }
  }
}
