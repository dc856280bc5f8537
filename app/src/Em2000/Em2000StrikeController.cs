/*
 * Extends the enemy strike handling for Em2000 by writing strike outcomes into its Think memory
 * and ActionController flags. doAwake fetches the Em2000Grapple, Em2000Think and
 * Em2000ActionController components, and the overrides below use them without null checks, so they
 * must be present before any strike callback runs.
 */
using app.AI;
using app.Em2000;

namespace app.Em2000
{
	/// <summary>
	/// 遠ナミさんストライク制御
	/// </summary>
	[via.attribute.MenuCategory("Behavior/Enemy/Em2000/")]
	public class Em2000StrikeController : EnemyStrikeController
	{
		/// <summary>
		/// 組み技
		/// </summary>
		private Em2000Grapple Grapple;

		/// <summary>
		/// Em2000シンク
		/// </summary>
		private Em2000Think MyThink;

		/// <summary>
		/// Em2000アクション
		/// </summary>
		private Em2000ActionController MyAction;

		/// <summary>
		/// プレイヤステータス
		/// </summary>
		private IPlayerStatus PlayerStatus;

		protected override void doAwake()
		{
			base.doAwake();

			Grapple = GameObject.getComponent<Em2000Grapple>();
			MyThink = GameObject.getComponent<Em2000Think>();
			MyAction = GameObject.getComponent<Em2000ActionController>();
		}

		protected override void doStrikePlayer(StrikeRecord record)
		{
			base.doStrikePlayer(record);

			// Only ever set to true here; reset is left to the readers of the memory.
			MyThink.memory.isAttackHit = true;
		}

		/// <summary>
		/// While an attack-to-grapple action runs, the checks go in this order. A wall between the
		/// two blocks the grapple. A stab or slash grapples only once the target's health is 0 or
		/// below. A just guard grapples only during the chainsaw run attack. A hit from behind
		/// blocks the grapple, and anything else grapples. Outside that action the base rule
		/// decides.
		/// </summary>
		protected override bool isTransitionToGrapple(StrikeRecord record)
		{
			// 特定アクション中
			if (MyAction.isAttackToGrapple)
			{
				// 障害物がある 回避
				if (MyAction.checkWallBetweenTarget) return false;

				// 強攻撃
				if (MyAction.isStabAttack || MyAction.isSlashAttack)
				{
					// 生きていたらリターン
					if (record.DamagedHealth.health > 0) return false;

					// 組み技に移行
					return true;
				}

				// プレイヤステータス取得
				PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(record.DamageObject);

				// ジャストガード確認
				if (PlayerStatus != null && PlayerStatus.isGuardSuccess)
				{
					// チェンソー使用時以外は組み技に移行しない
					if (MyAction.isChainsawRunAttack)
					{
						// 遠ナミさんのパラメータ
						MyAction.isGuardAttackToGrapple = true;

						// 組み技に移行
						return true;
					}
					return false;
				}

				// 背後攻撃なら移行しない
				if (MathEx.isBackDeg(record.DamageObject.Transform, GameObject.Transform.Position, 180)) return false;

				// 組み技に移行
				return true;
			}

			// 親クラスの条件を使用
			return base.isTransitionToGrapple(record);
		}

		protected override void doAcceptGrapple(StrikeRecord record)
		{
			base.doAcceptGrapple(record);

			MyAction.isHitAttackToGrapple = true;

			via.debug.infoLine("Grapple Strike");
		}
	}
}
