/*
 * Tells the AI world blackboard whenever this object starts or is destroyed, so the boss refreshes
 * its enemy list, resets attack permission and gathers surround positions again. Both hooks skip
 * the calls when the blackboard singleton is absent.
 */
using app.AI;


namespace app
{
	public class EnemySceneSurveillance : DoomsBehavior
	{
		protected override void doStart()
		{
			base.doStart();

			// 自分の生成に合わせてボスの敵リストを更新する。
			if ( SingletonBehavior< AIWorldBlackBoard >.Instance != null )
			{
				// ボスの敵リストを更新する
				SingletonBehavior< AIWorldBlackBoard >.Instance.updateQueryEnemyList();
				// ボスの攻撃許可を初期化する
				SingletonBehavior< AIWorldBlackBoard >.Instance.destroyAttackPermitOrder();
				// ボスに囲み位置を集めさせる
				SingletonBehavior< AIWorldBlackBoard >.Instance.requestGatherActionPoints();
			}
		}
		
		protected override void doOnDestroy()
		{
			base.doOnDestroy();

			// 自分の死亡に合わせてボスの敵リストを更新する。
			if ( SingletonBehavior< AIWorldBlackBoard >.Instance != null )
			{
				// ボスの敵リストを更新する
				SingletonBehavior< AIWorldBlackBoard >.Instance.updateQueryEnemyList();
				// ボスの攻撃許可を初期化する
				SingletonBehavior< AIWorldBlackBoard >.Instance.destroyAttackPermitOrder();
				// ボスに囲み位置を集めさせる
				SingletonBehavior< AIWorldBlackBoard >.Instance.requestGatherActionPoints();
			}
		}
	}
}
