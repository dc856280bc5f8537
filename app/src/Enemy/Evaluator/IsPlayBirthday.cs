/*
 * Ignores the enemy entirely and returns the global birthday play flag from BirthdayGameMaster.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	//記念日フェス、誕生日フェスフラグチェック（フェス開催中かどうか）
	public class IsPlayBirthday:EnemyConditionBase
	{
		protected override bool condition()
		{
			return BirthdayGameMaster.PlayBirthday;
		}
	}
}
