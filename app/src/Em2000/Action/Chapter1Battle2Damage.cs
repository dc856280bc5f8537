/*
 * Plays a hit reaction chosen from whether the enemy was running and whether the hit came from the
 * right. All four motion groups share the single Damage tag. start records the hit in battle
 * memory: it clears forbidForceThrow, counts the hit, and shortens walkTimer by a directive
 * amount. Enter and Exit hand off to MyAction's damage handlers, and Exit also sets
 * restartNavigation so movement restarts after the reaction.
 */
using System;
using via;
using via.render;
using app;
using app.Command;

namespace app.Em2000.Action
{
	/// <summary>
	/// バトルチャプター1,行動2:戦闘中ダメージ
	/// </summary>
	public class Chapter1Battle2Damage : Base
	{
		#region member variables
		/// <summary>
		/// タグ
		/// </summary>
		public class Tag
		{
			/// <summary>
			/// ダメージ
			/// </summary>
			public static readonly uint Damage = MotionDelegate.makeHash("Battle2Damage");


		}
		#endregion

		#region overrides and with base action
		/// <summary>
		/// ID
		/// </summary>
		public override int ID { get { return 16; } }
		/// <summary>
		/// コマンドID
		/// </summary>
		public override uint commandID { get { return Em2000CommandID.Chapter1Battle2Damage; } }
		/// <summary>
		/// カテゴリ
		/// </summary>
		public override int Category { get { return (int)Category_t.Damage; } }
		/// <summary>
		/// リクエスト
		/// </summary>
		/// <param name="actionCode">行動コード</param>
		/// <returns>可否</returns>
		public override bool request(ActionCode actionCode)
		{
			via.debug.infoLine("DelayGrapple: Damage Motion Requested " + this.MotionMgr.getMotionFrame(0));
			// Unlike most actions here, requestAction receives the chosen MotionGroupID rather
			// than a tag hash.
			return requestAction(getProperAngleAnimation(), commandID, getRotateSpeed());
		}

		/// <summary>
		/// スタート
		/// </summary>
		/// <param name="actionCode">行動コード</param>
		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);

			MyThink.memory.chapter1Battle2.forbidForceThrow = false;
			MyThink.memory.chapter1Battle2.damageCount += 1;
			// This runs on every hit and is not clamped in this method. For example, a walkTimer
			// of 5 with a decline of 2 becomes 3.
			MyThink.memory.chapter1Battle2.walkTimer -= MyThink.battleDirective.chapter1Battle2.WalkTimeDeclineByDamage;
		}

		/// <summary>
		/// 登録処理
		/// </summary>
		/// <param name="param">パラメータ</param>
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			// Each setTag call adds one motion group under the same Damage hash, so all four
			// variants share one handler set.
			SmoothAnim.setTag(Tag.Damage, new MotionGroupID[] { MotionGroupIDList.em2000.Chapter1Battle2DamageRunFromL });
			SmoothAnim.setTag(Tag.Damage, new MotionGroupID[] { MotionGroupIDList.em2000.Chapter1Battle2DamageRunFromR });
			SmoothAnim.setTag(Tag.Damage, new MotionGroupID[] { MotionGroupIDList.em2000.Chapter1Battle2DamageWalkFromL });
			SmoothAnim.setTag(Tag.Damage, new MotionGroupID[] { MotionGroupIDList.em2000.Chapter1Battle2DamageWalkFromR });
			param.Hashes.Add(Tag.Damage);

			param.Enter = (MotionDelegate.HandlerArg arg) =>
				{
					MyAction.onDamageEnter(arg);
				};
			param.Run = (MotionDelegate.HandlerArg arg) =>
				{
				};
			param.Exit = (MotionDelegate.HandlerArg arg) =>
				{
					MyAction.onDamageExit(arg);
					// Set after the damage exit handler so navigation restarts once the reaction
					// is over.
					MyThink.memory.restartNavigation = true;
				};
		}
		#endregion

		#region privates

		/// <summary>
		/// 適切な方向のアニメーションをリクエスト
		/// </summary>
		/// <returns>モーショングループID</returns>
		private MotionGroupID getProperAngleAnimation()
		{
			// Both branches below overwrite this initial value.
			MotionGroupID tag = MotionGroupIDList.em2000.Chapter1Battle2DamageWalkFromL;
			if (MyAction.isDamageRun)
			{
				// ダメージ時に走っていた
				tag = MotionGroupIDList.em2000.Chapter1Battle2DamageRunFromL;
				if (MyAction.isDamageFromRight)
				{
					// 右から衝撃
					tag = MotionGroupIDList.em2000.Chapter1Battle2DamageRunFromR;
				}
			}
			else
			{
				// ダメージ時は徒歩
				tag = MotionGroupIDList.em2000.Chapter1Battle2DamageWalkFromL;
				if (MyAction.isDamageFromRight)
				{
					// 右から衝撃
					tag = MotionGroupIDList.em2000.Chapter1Battle2DamageWalkFromR;
				}
			}
			// 左右ランダム向け
			MyAction.isDamageToWalkFromRight = MyAction.isDamageFromRight == false;
			// Before returning, isDamageToWalkFromRight has been set to the inverse of
			// isDamageFromRight; for example, a hit from the right stores false.
			return tag;
		}

		#endregion
	}
}
