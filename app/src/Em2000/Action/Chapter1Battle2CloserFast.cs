/*
 * Runs the enemy toward its target until it is close enough for combat, and lets action 18 (the ID
 * Chapter1Battle2Attack returns) interrupt it. While the common loop plays, a periodic check can
 * swap in the CloserFastTurn motion. When that turn finishes, Run sets restartNavigation and
 * requests CloserFast again, so the two tags alternate in a run/turn cycle. Every frame the enemy
 * homes with a rotate speed that grows with the angle to the target. start and end toggle
 * automatic look-at.
 */
using System;
using via;
using via.render;
using app;
using app.Command;

namespace app.Em2000.Action
{
	/// <summary>
	/// バトルチャプター1,行動2:硬直〜戦闘開始の近づいて走る
	/// </summary>
	public class Chapter1Battle2CloserFast : Base
	{
		#region member variables
		/// <summary>
		/// タグ
		/// </summary>
		public class Tag
		{
			/// <summary>
			/// 近づいて走る
			/// </summary>
			public static readonly uint CloserFast = MotionDelegate.makeHash("Battle2CloserFast");
			/// <summary>
			/// 近づいて走る振り向き
			/// </summary>
			public static readonly uint CloserFastTurn = MotionDelegate.makeHash("Battle2CloserFastTurn");
		}
		#endregion

		#region overrides and with base action
		/// <summary>
		/// ID
		/// </summary>
		public override int ID { get { return 10; } }
		/// <summary>
		/// コマンドID
		/// </summary>
		public override uint commandID { get { return Em2000CommandID.Chapter1Battle2CloserFast; } }
		/// <summary>
		/// カテゴリ
		/// </summary>
		public override int Category { get { return (int)Category_t.Normal; } }
		/// <summary>
		/// １つ前の行動に対して遷移可能であるか
		/// </summary>
		/// <param name="next">中断してリクエストされたもの</param>
		/// <returns>false: 中断不可能</returns>
		public override bool isPermitToNext(ActionCode next)
		{
			// 近接
			if (next.No == 18) return true;
			// Any next action other than 18 is decided by the base rule.
			return base.isPermitToNext(next);
		}
		/// <summary>
		/// リクエスト
		/// </summary>
		/// <param name="actionCode">行動コード</param>
		/// <returns>可否</returns>
		public override bool request(ActionCode actionCode)
		{
			// When already running but not inside the common loop, the request is refused instead
			// of restarting the motion.
			if (MyStatus.IsMoveRun && !SmoothAnim.isInCommonLoop) return false;
			return requestAction(Tag.CloserFast, commandID, getRunRotateSpeed());
		}

		/// <summary>
		/// スタート
		/// </summary>
		/// <param name="actionCode">行動コード</param>
		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);

			MyAction.isAutoLookAtTarget = true;
		}
		/// <summary>
		/// エンド
		/// </summary>
		public override void end()
		{
			base.end();

			MyAction.isAutoLookAtTarget = false;
		}

		/// <summary>
		/// 登録処理
		/// </summary>
		/// <param name="param">パラメータ</param>
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			BasicAnimController.registerNormalMoveAction(Tag.CloserFast, MotionGroupIDList.em2000.Chapter1Battle2CloserFast_Left, MotionGroupIDList.em2000.Chapter1Battle2CloserFast_Right);
			BasicAnimController.registerNormalMoveAction(Tag.CloserFastTurn, MotionGroupIDList.em2000.Chapter1Battle2CloserFastEnd_Left, MotionGroupIDList.em2000.Chapter1Battle2CloserFastEnd_Right);
			param.Hashes.Add(Tag.CloserFast);
			param.Hashes.Add(Tag.CloserFastTurn);

			param.Enter = (MotionDelegate.HandlerArg arg) =>
			{
			};
			param.Run = (MotionDelegate.HandlerArg arg) =>
			{
				if (SmoothAnim.isInCommonLoop)
				{
					// ループ中
					const float PERMIT_FORWARD_TO_TARGET_DIFF = 60f;
					// Three 60ths, i.e. 0.05, passed with a 60-degree permitted forward-to-target
					// difference.
					const float UPDATE_RATE = (1.0f / 60.0f) * 3f;
					// A true result switches to the turn motion; the turn's own completion is
					// handled in the branch below.
					if (checkUpdateRequestTurn(PERMIT_FORWARD_TO_TARGET_DIFF, UPDATE_RATE))
					{
						requestAction(Tag.CloserFastTurn, this.commandID, getRunRotateSpeed());
					}
				}
				else if (arg.TagHash == Tag.CloserFastTurn && SmoothAnim.isEndExecuting)
				{
					// 振り返りモーションが終わったら再度リクエスト
					MyThink.memory.restartNavigation = true;
					// restartNavigation is set before re-requesting the run so the next run starts
					// from fresh navigation.
					requestAction(Tag.CloserFast, this.commandID, getRunRotateSpeed());
				}
				// Homing runs every frame whatever branch was taken, using the angle-scaled speed.
				updateHomingMove(getRunRotateSpeed());
			};
			param.Exit = (MotionDelegate.HandlerArg arg) =>
			{
			};
		}

		#endregion

		#region privates
		/// <summary>
		/// 回転率取得:走り時
		/// </summary>
		/// <param name="layerIndex">レイヤーインデックス</param>
		/// <returns>回転率</returns>
		private float getRunRotateSpeed(int layerIndex = 0)
		{
			// Without the target in sight there is no angle to scale by, so the plain rotate speed
			// is used.
			if (MyStatus.isTargetInsight == false)
			{
				return getRotateSpeed(layerIndex);
			}
			const float MAX_FORWARD_TO_TARGET_DIFF = 180f;
			const float ROTATE_NORMAL_SPEED = 180f;
			const float ROTATE_MAX_SPEED = 360f;
			float diff = getForwardToTargetAngle();
			// t reaches 1 at a 180-degree difference. For example, a diff of -90 gives t = 0.5,
			// and lerp(180, 360, 0.5) = 270.
			float t = System.Math.Abs(diff) / MAX_FORWARD_TO_TARGET_DIFF;
			float speed = via.math.lerp(ROTATE_NORMAL_SPEED, ROTATE_MAX_SPEED, t);
			// The result is scaled by the layer's playback speed. For example, 270 at speed 1.5
			// returns 405.
			return speed * motion.getLayerApp(layerIndex).Speed;
		}
		#endregion
	}
}
