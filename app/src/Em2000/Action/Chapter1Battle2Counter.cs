/*
 * Plays a counter attack, choosing the front or the side motion from the angle between the enemy's
 * forward and its target. Enter suppresses damage reactions and sets up FBIK against the target.
 * Run homes each frame and lifts the suppression once IsCancelToDamage is set. Exit clears the
 * suppression and ends FBIK unconditionally, so neither outlives the action. The front variant is
 * registered as an attack action, and the side variant as a normal move with left and right
 * groups.
 */
using System;
using via;
using via.render;
using app;
using app.Command;

namespace app.Em2000.Action
{
	/// <summary>
	/// バトルチャプター1,行動2:カウンター攻撃
	/// </summary>
	public class Chapter1Battle2Counter : Base
	{
		#region member variables
		/// <summary>
		/// タグ
		/// </summary>
		public class Tag
		{
			/// <summary>
			/// ターゲット中央
			/// </summary>
			public static readonly uint CounterFront = MotionDelegate.makeHash("Battle2CounterFront");
			/// <summary>
			/// ターゲット横側(D07のみ)
			/// </summary>
			public static readonly uint CounterSide = MotionDelegate.makeHash("Battle2CounterSide");
		}
		#endregion

		#region overrides and with base action
		/// <summary>
		/// ID
		/// </summary>
		public override int ID { get { return 15; } }
		/// <summary>
		/// コマンドID
		/// </summary>
		public override uint commandID { get { return Em2000CommandID.Chapter1Battle2Counter; } }
		/// <summary>
		/// カテゴリ
		/// </summary>
		public override int Category { get { return (int)Category_t.Attack; } }
		/// <summary>
		/// リクエスト
		/// </summary>
		/// <param name="actionCode">行動コード</param>
		/// <returns>可否</returns>
		public override bool request(ActionCode actionCode)
		{
			// The variant is decided once, at request time, from the current angle to the target.
			return requestAction(getCounterAttackType(), commandID, getRotateSpeed());
		}

		/// <summary>
		/// 登録処理
		/// </summary>
		/// <param name="param">パラメータ</param>
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			BasicAnimController.registerAttackAction(Tag.CounterFront, MotionGroupIDList.em2000.Chapter1Battle2CounterAttackFront);
			// The side counter has separate left and right motion groups, while the front counter
			// has a single group.
			BasicAnimController.registerNormalMoveAction(Tag.CounterSide, MotionGroupIDList.em2000.Chapter1Battle2CounterAttackSide_Left, MotionGroupIDList.em2000.Chapter1Battle2CounterAttackSide_Right);
			param.Hashes.Add(Tag.CounterFront);
			param.Hashes.Add(Tag.CounterSide);

			param.Enter = (MotionDelegate.HandlerArg arg) =>
				{
					MyAction.isForbidDamageReaction = true;
					MyAction.setupFBIKAttack(Target);
				};
			param.Run = (MotionDelegate.HandlerArg arg) =>
				{
					updateHomingToTarget();
					if (MyStatus.IsCancelToDamage)
					{
						// 位置があっていない場合はダメージ時に振り向かないならここに入る
						MyAction.isForbidDamageReaction = false;
					}
				};
			param.Exit = (MotionDelegate.HandlerArg arg) =>
				{
					// Cleared again here regardless of what Run did, so the suppression cannot
					// leak past the action.
					MyAction.isForbidDamageReaction = false;
					MyAction.endFBIKAttack();
				};
		}
		#endregion

		#region privates
		/// <summary>
		/// カウンターアタックの攻撃種類を決定する
		/// </summary>
		/// <returns>攻撃種類</returns>
		private uint getCounterAttackType()
		{
			float absDiff = System.Math.Abs(getForwardToTargetAngle());
			// The sign is discarded, so both directions count the same. For example, -50 gives 50
			// and selects CounterSide; exactly 45 is also side, and 44.9 is front.
			if (absDiff >= 45.0f)
			{
				// 大きくプレイヤー方向を向いていない:横に切り払っている
				return Tag.CounterSide;
			}
			return Tag.CounterFront;
		}
		#endregion
	}
}
