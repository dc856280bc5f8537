/*
 * Hashes the tag names used to request Em0010's attack and walk actions.
 * registerToBasicAnimationController binds each tag to Em0010 motion groups, so later requests
 * need only the tag; walking uses the same group for normal and slow speed.
 */
using via.motion;

namespace app {
	public class Em0010ActionTag {
		/// <summary>
		/// Computed once when the type is first used; Em0010.Action.Attack and Move request by
		/// these same values.
		/// </summary>
		public static readonly uint Attack = MotionDelegate.makeHash("Attack");
		public static readonly uint Walk = MotionDelegate.makeHash("Walk");

			//--------------------------------------------------------------------------
			// モーションのアクション要求をセットアップ
			// ここで登録しておくと、リクエストはアクションIDのみで済むので、モーションを意識しなくてよくなる
			public static void registerToBasicAnimationController(BasicAnimationController bac)
			{
				// 攻撃
				bac.registerAttackAction(

					// 要求の際に使用するタグ
					Attack,

					// 行動に応じて変化するモーショングループID
					MotionGroupIDList.em0010.Attack

				);

				// 歩行
				bac.registerNormalMoveAction(

					// 要求の際に使用するタグ
					Walk,

					// 通常の歩行モーショングループID
					MotionGroupIDList.em0010.Walk,

					// ゆっくり歩行時のモーショングループID
					MotionGroupIDList.em0010.Walk

				);

			}

	}

} // app
