/*
 * Attack goal that, when the shared hit flag is set, calls setHandicapTimer and clears the flag,
 * then runs the base attack processing.
 */
namespace app.Em2000.Goal
{
  using AI;
  using app.Em2000.Action;
  using app.Em2000.Evaluator;

  /// <summary>
  /// チャプター４攻撃基本
  /// </summary>
  public class Battle4AttackBase : AttackBase
  {
    protected override bool processOwn()
    {
      if (Context.memory.isAttackHit)
      {
        // 攻撃がヒットしたので、攻撃が終わったらハンデクラフラグを有効に
        setHandicapTimer();
        // Clearing the flag here makes the handicap timer start once per hit, not on every later
        // frame.
        Context.memory.isAttackHit = false;
      }

      return base.processOwn();
    }
  }
}
