/*
 * Plays a close-range bite. request clears the damage and guard layers and old strike marks, and
 * Enter starts the strike marker. Each Run homes toward the move direction. On a strike mark,
 * while a grapple transition is allowed, it grapples at once; otherwise the cancel sequence may
 * end it, and the end of the motion ends it in any case. completed stops the marker and resets the
 * battleCondition timer for staying in near-bite range.
 */
namespace app.Em4000.Action
{
	/// <summary>
	/// 近接噛み付き試行行動
	/// </summary>
	public class NearBiteTry : app.Em4000.Action.Base
	{
		#region プロパティ
		
		/// <summary>
		/// アクション番号
		/// </summary>
		public override System.Int32 ID
		{
			get
			{
				return (int)app.Em4000.ActionManager.ActionAlias.NearBiteTry;
			}
		}
		
		/// <summary>
		/// アクション種別
		/// </summary>
		public override System.Int32 Category
		{
			get
			{
				return app.Enemy.Action.Category.Attack;
			}
		}
		
		#endregion
		
		#region メソッド
		
		/// <summary>
		/// 次の行動への移行の是非を判定を行います
		/// </summary>
		public override System.Boolean isPermitToNext(app.ActionCode next)
		{
			// A Grapple request is accepted even where the base rule would refuse it.
			if (next.No == (int)app.Em4000.ActionManager.ActionAlias.Grapple)
				return true;
			
			return base.isPermitToNext(next);
		}
		
		/// <summary>
		/// アクションの要請
		/// </summary>
		public override System.Boolean request(app.ActionCode actionCode)
		{
			this.IsAutoActionEnd = false;
			MotionExtension.changeMotionAppToEmpty(this.motion, Em4000ActionController.damageLayerNo, Em4000ActionController.damageEaseoutFrame);
			MotionExtension.changeMotionAppToEmpty(this.motion, app.Em4000ActionController.guardLayerNo, Em4000ActionController.guardEaseoutFrame);
			// Old marks are cleared so only a hit from this bite can start a grapple.
			this.enemyActionController.clearStrikeMarked();
			return this.requestEasyAction(app.Em4000ActionTag.NearBiteTry);
		}
		
		/// <summary>
		/// 登録項目
		/// </summary>
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4000ActionTag.NearBiteTry);

			param.Enter = (arg) =>
			{
				this.enemyActionController.startStrikeMarker();
				this.enemyActionController.setPushBackNormal(false);
			};
			
			param.Run = (arg) =>
			{
				this.updateHomingToMoveDirection(this.myThink.battleDirective.nearBiteTry.homingSpeed);
				
				// The grapple is checked first; the cancel checks run only when no grapple starts
				// this frame.
				if (this.enemyActionController.isStrikeMarked() && this.enemyActionController.isTransitionToGrapple())
				{
					// A near bite grapples at once with variant 0, with no unevenness or
					// line-of-sight check.
					this.myActionController.successAttackToGrapple(0);
					this.completed();
				}
				else if (this.myThink.battleDirective.nearBiteTry.isUseCancelSequence)
					if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, this.myThink.battleDirective.nearBiteTry.nearPlayerRange) || this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0f))
						this.completed();

				// Motion end is checked on its own, so it ends the action whichever branch above
				// ran.
				if (MotionMgr.isMotionEnd(arg.LayerIndex))
					this.completed();
			};
		}
		
		/// <summary>
		/// 行動の終了
		/// </summary>
		public override void end()
		{
			// end() runs completed(false): the marker stops and the timer resets, but isActionEnd
			// is left as it is.
			base.end();
			this.completed(false);
		}
		
		/// <summary>
		/// アクションの完了
		/// </summary>
		private void completed(System.Boolean isSetActionEnd = true)
		{
			// The marker is stopped before the end flag is set, on every path.
			this.enemyActionController.endStrikeMarker();
			
			if (isSetActionEnd)
				this.isActionEnd = true;
			
			// Any completion, including end(), resets the timer for staying in near-bite range.
			this.myActionController.battleCondition.nearBiteRangeStayTimer = 0.0f;
		}
		
		#endregion
	}
}
