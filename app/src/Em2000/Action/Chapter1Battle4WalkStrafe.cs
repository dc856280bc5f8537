/*
 * Drives a walking strafe around the target at a speed chosen from actionCode.Type: Slow, Normal
 * or Fast. request ignores a repeat of the same type while already walking and consumes the
 * one-shot forceWalkFromWallBreak flag. Otherwise it starts walking through requestWalkStart,
 * which plays a turn first when the forward direction and the move direction differ by more than
 * 90 degrees. The Run handler chains the motions. When WalkEnd nearly ends, walking restarts. When
 * the turn or the wall-break walk nearly ends, the strafe for the stored speed follows. Inside the
 * loop, a periodic check issues WalkEnd. Every frame also updates motion speed, homing and body
 * direction, and the fadeout handlers adjust speed only once the action has ended. Actions in the
 * Attack category may interrupt at any time.
 */
using System;
using via;
using via.render;
using app;
using app.Command;

namespace app.Em2000.Action
{
	/// <summary>
	/// バトルチャプター1,行動4:徒歩斜め移動
	/// </summary>
	public class Chapter1Battle4WalkStrafe : Base
	{
		#region member variables
		public enum Type : int
		{
			Slow, Normal, Fast
		}
		/// <summary>
		/// タグ
		/// </summary>
		public class Tag
		{
			/// <summary>
			/// ゆっくりと移動ストレイフ（掴むの弱い提案した時に使用）
			/// </summary>
			public static readonly uint WalkSlowStrafe = MotionDelegate.makeHash("Battle4WalkSlowStrafe");
			/// <summary>
			/// 通常速度で移動ストレイフ
			/// </summary>
			public static readonly uint WalkNormalStrafe = MotionDelegate.makeHash("Battle4WalkNormalStrafe");
			/// <summary>
			/// 速く移動ストレイフ
			/// </summary>
			public static readonly uint WalkFastStrafe = MotionDelegate.makeHash("Battle4WalkFastStrafe");
			/// <summary>
			/// 歩きの終わり
			/// </summary>
			public static readonly uint WalkEnd = MotionDelegate.makeHash("Battle4WalkEnd");
			/// <summary>
			/// 歩きから振り向き
			/// </summary>
			public static readonly uint WalkTurn = MotionDelegate.makeHash("Battle4WalkTurn");
			/// <summary>
			/// 壁崩しからの歩き
			/// </summary>
			public static readonly uint WalkFromWallBreak = MotionDelegate.makeHash("Battle4WalkFromWallBreak");
		}
		/// <summary>
		/// リクエストされたアクションタイプ
		/// </summary>
		Chapter1Battle4WalkStrafe.Type RequestedActionType;
		#endregion

		#region overrides and with base action
		/// <summary>
		/// ID
		/// </summary>
		public override int ID { get { return 19; } }
		/// <summary>
		/// コマンドID
		/// </summary>
		public override uint commandID { get { return Em2000CommandID.Chapter1Battle4WalkStrafe; } }
		/// <summary>
		/// カテゴリ
		/// </summary>
		public override int Category { get { return (int)Category_t.Normal; } }
		/// <summary>
		/// １つ前の行動に対して遷移可能であるか
		/// </summary>
		public override bool isPermitToNext(ActionCode next)
		{
			// The next action's category is looked up from the controller's registered action for
			// that number.
			CommandAction commandAction = enemyActionController.findCommandAction(next.No);
			EnemyCommandActionBase enemyCommandActionBase = commandAction as EnemyCommandActionBase;
			if (enemyCommandActionBase.Category == (int)Category_t.Attack)
			{
				// 攻撃
				return true;
			}
			// Non-attack actions follow the base rule.
			return base.isPermitToNext(next);
		}
		/// <summary>
		/// リクエスト
		/// </summary>
		/// <param name="actionCode">行動コード</param>
		/// <returns>可否</returns>
		public override bool request(ActionCode actionCode)
		{
			// The field starts as Slow (0). For example, walking at Normal with Normal requested
			// again returns false, while a request for Fast proceeds and switches speed.
			if (MyStatus.IsMoveWalk && (int)RequestedActionType == actionCode.Type)
			{
				return false;
			}
			// Stored before any branch, so getWalkMotionTag and getMotionSpeed see the new type
			// for every motion that follows.
			this.RequestedActionType = (Type)actionCode.Type;
			if (MyThink.memory.chapter1Battle4.forceWalkFromWallBreak)
			{
				// Cleared before requesting, so the wall-break walk plays only once per raise of
				// the flag.
				MyThink.memory.chapter1Battle4.forceWalkFromWallBreak = false;
				return requestAction(Tag.WalkFromWallBreak, commandID, getWalkRotateSpeed(Tag.WalkFromWallBreak));
			}
			return requestWalkStart();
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
		/// end function for the action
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
			BasicAnimController.registerStrafeAction(
				Tag.WalkSlowStrafe,
				MotionGroupIDList.em2000.Chapter1Battle4WalkSlowStrafe_LeftFront,
				MotionGroupIDList.em2000.Chapter1Battle4WalkSlowStrafe_RightFront,
				MotionGroupIDList.em2000.Chapter1Battle4WalkSlowStrafe_LeftBack,
				MotionGroupIDList.em2000.Chapter1Battle4WalkSlowStrafe_RightBack);
			BasicAnimController.registerStrafeAction(
				Tag.WalkNormalStrafe,
				MotionGroupIDList.em2000.Chapter1Battle4WalkNormalStrafe_LeftFront,
				MotionGroupIDList.em2000.Chapter1Battle4WalkNormalStrafe_RightFront,
				MotionGroupIDList.em2000.Chapter1Battle4WalkNormalStrafe_LeftBack,
				MotionGroupIDList.em2000.Chapter1Battle4WalkNormalStrafe_RightBack);
			BasicAnimController.registerStrafeAction(
				Tag.WalkFastStrafe,
				MotionGroupIDList.em2000.Chapter1Battle4WalkFastStrafe_LeftFront,
				MotionGroupIDList.em2000.Chapter1Battle4WalkFastStrafe_RightFront,
				MotionGroupIDList.em2000.Chapter1Battle4WalkFastStrafe_LeftBack,
				MotionGroupIDList.em2000.Chapter1Battle4WalkFastStrafe_RightBack);
			BasicAnimController.registerNormalMoveAction(Tag.WalkTurn, MotionGroupIDList.em2000.Chapter1Battle4WalkSlowTurn_Left, MotionGroupIDList.em2000.Chapter1Battle4WalkSlowTurn_Right);
			// The same group is used for left and right, because the end and wall-break motions
			// have no side variants.
			BasicAnimController.registerNormalMoveAction(Tag.WalkEnd, MotionGroupIDList.em2000.Chapter1Battle4WalkEnd, MotionGroupIDList.em2000.Chapter1Battle4WalkEnd);
			BasicAnimController.registerNormalMoveAction(Tag.WalkFromWallBreak, MotionGroupIDList.em2000.Chapter1Battle4WalkFromWallBreak, MotionGroupIDList.em2000.Chapter1Battle4WalkFromWallBreak);
			param.Hashes.Add(Tag.WalkSlowStrafe);
			param.Hashes.Add(Tag.WalkNormalStrafe);
			param.Hashes.Add(Tag.WalkFastStrafe);
			param.Hashes.Add(Tag.WalkEnd);
			param.Hashes.Add(Tag.WalkTurn);
			param.Hashes.Add(Tag.WalkFromWallBreak);

			param.Enter = (MotionDelegate.HandlerArg arg) =>
			{
			};
			param.Run = (MotionDelegate.HandlerArg arg) =>
			{
				if (arg.TagHash == Tag.WalkEnd)
				{
					// 歩き終わり
					if (SmoothAnim.isNearlyEndExecuting)
					{
						// restartNavigation is set before the walk restarts, so the restart works
						// from fresh navigation.
						MyThink.memory.restartNavigation = true;
						// リスタートする：思考continue
						requestWalkStart();
					}
				}
				else if (arg.TagHash == Tag.WalkTurn || arg.TagHash == Tag.WalkFromWallBreak)
				{
					// 振り返り and 移動から停止
					if (SmoothAnim.isNearlyEndExecuting)
					{
						// Continues into the strafe for the stored speed, using the plain rotate
						// speed.
						requestAction(getWalkMotionTag(), commandID, getRotateSpeed());
					}
				}
				else if (SmoothAnim.isInCommonLoop)
				{
					// 歩き中
					MyAction.isLastAttackToLeft = false;
					// 移動の終了
					// 終了時と振り返り時は向きを気にせず移動号令する
					const float PERMIT_FORWARD_TO_MOVE_DIFF = 90; // 移動命令を発生させるFowardと移動方向の差
					const float UPDATE_RATE = 0.2f; // 更新ペース
					// Checked only once the target is discovered, with a 90-degree permitted
					// difference and an update rate of 0.2.
					if (MyStatus.isDiscovery && checkUpdateRequestTurn(PERMIT_FORWARD_TO_MOVE_DIFF, UPDATE_RATE))
					{
						requestAction(Tag.WalkEnd, commandID, getWalkRotateSpeed(Tag.WalkEnd));
					}
				}
				// These three updates run every frame for all six tags, after any motion switch
				// above.
				updateMotionSpeed(arg.LayerIndex);
				// The walk rotate speed gives 0 for WalkEnd and WalkFromWallBreak, so homing does
				// not turn the body during those motions.
				updateHomingMove(getWalkRotateSpeed(arg.TagHash));
				updateBodyDirection(app.Command.CommonID.BodyDirection);
			};
			param.Fadeout = (MotionDelegate.HandlerArg arg) =>
			{
				// ブレンド中は独自ブレンド速度設定が優先される：フェードアウト誤検出によりどちらかしか設定できない対策
				if (isActionEnd)
				{
					// Only after the action has ended, the speed follows the normalised blend
					// time; EndFadeout then finalises it at 1.0.
					updateFadeoutMotionSpeed(arg.LayerIndex, this.MotionMgr.getInterpolatingNormalizedTime(arg.LayerIndex));
				}
			};
			param.EndFadeout = (MotionDelegate.HandlerArg arg) =>
			{
				if (isActionEnd)
				{
					updateFadeoutMotionSpeed(arg.LayerIndex, 1.0f);
				}
			};
		}

		/// <summary>
		/// 歩き斜め方向移動のモーションのタグを取得する
		/// </summary>
		/// <returns>タグ番号</returns>
		private uint getWalkMotionTag()
		{
			// The default covers any other value cast from actionCode.Type; for example, 5 maps to
			// the normal strafe.
			switch (RequestedActionType)
			{
				case Type.Slow: return Tag.WalkSlowStrafe;
				case Type.Normal: return Tag.WalkNormalStrafe;
				case Type.Fast: return Tag.WalkFastStrafe;
				default: return Tag.WalkNormalStrafe;
			}
		}

		/// <summary>
		/// モーション速度取得
		/// </summary>
		/// <returns>速度</returns>
		protected override float getMotionSpeed()
		{
			// Slow and Normal get the same rate here. For example, a rank rate of 1.2 with a third
			// rate of 1.5 gives 1.2 for both and 1.8 for Fast.
			float speed = MyThink.battleDirective.chapter1Battle4.WalkSpeedRateForRank;
			if (RequestedActionType == Type.Fast)
			{
				// 高速タイプは追加で乗算
				speed *= MyThink.battleDirective.chapter1Battle4.WalkSpeedRateThird;
			}
			return speed;
		}
		/// <summary>
		/// 移動中の回転率取得
		/// </summary>
		/// <param name="tagHash">歩きのタグ</param>
		/// <returns>回転率</returns>
		protected float getWalkRotateSpeed(uint tagHash)
		{
			// A rotate speed of 0 keeps the end and wall-break motions from turning the body.
			if (tagHash == Tag.WalkEnd || tagHash == Tag.WalkFromWallBreak)
			{
				// 終了移動中は回転しない
				return 0;
			}
			return getRotateSpeed();
		}
		/// <summary>
		/// 歩き始める
		/// </summary>
		/// <returns>成否</returns>
		private bool requestWalkStart()
		{
			// Past 90 degrees the turn plays first, and the Run handler moves on to the strafe as
			// it nearly ends.
			if (isForwardToMoveDiffOver(90))
			{
				return requestAction(Tag.WalkTurn, commandID, getWalkRotateSpeed(Tag.WalkTurn));
			}
			return requestAction(getWalkMotionTag(), commandID, getRotateSpeed());
		}
		#endregion
	}
}
