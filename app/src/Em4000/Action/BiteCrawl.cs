/*
 * Runs the crawling bite attack. request clears the damage and guard overlay layers and any old
 * strike marks, then plays BiteCrawl. Enter opens the strike marker, and Run homes toward the move
 * direction and finishes on motion end or on an enabled cancel. completed closes the marker and,
 * by default, sets the action end. end() calls it with false, so the marker is closed however the
 * action stops.
 */
namespace app.Em4000.Action
{
	/// <summary>
	/// クロウ噛み付き行動
	/// </summary>
	public class BiteCrawl : app.Em4000.Action.Base
	{
		#region プロパティ
		
		/// <summary>
		/// アクション番号
		/// </summary>
		public override System.Int32 ID
		{
			get
			{
				return (int)app.Em4000.ActionManager.ActionAlias.BiteCrawl;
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
			// Grapple may interrupt the bite.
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
			// Both overlay layers are eased out so the bite plays without a hit reaction or guard
			// pose blended over it.
			MotionExtension.changeMotionAppToEmpty(this.motion, Em4000ActionController.damageLayerNo, Em4000ActionController.damageEaseoutFrame);
			MotionExtension.changeMotionAppToEmpty(this.motion, app.Em4000ActionController.guardLayerNo, Em4000ActionController.guardEaseoutFrame);
			// Marks are cleared before Enter starts the marker, so only hits from this bite are
			// recorded.
			this.enemyActionController.clearStrikeMarked();
			return this.requestEasyAction(app.Em4000ActionTag.BiteCrawl);
		}
		
		/// <summary>
		/// 登録項目
		/// </summary>
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4000ActionTag.BiteCrawl);

			param.Enter = (arg) =>
			{
				this.enemyActionController.startStrikeMarker();
				this.enemyActionController.setPushBackNormal(false);
			};
			
			param.Run = (arg) =>
			{
				this.updateHomingToMoveDirection(this.myThink.battleDirective.biteCrawl.homingSpeed);
				
				// The cancel checks run only when the directive enables them; then either the
				// player being within nearPlayerRange or an attack permit ends the bite early.
				if (this.myThink.battleDirective.biteCrawl.isUseCancelSequence)
					if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, this.myThink.battleDirective.biteCrawl.nearPlayerRange) || this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0f))
						this.completed();

				if (MotionMgr.isMotionEnd(arg.LayerIndex))
					this.completed();
			};
		}
		
		/// <summary>
		/// 行動の終了
		/// </summary>
		public override void end()
		{
			base.end();
			// Passing false closes the strike marker without setting isActionEnd, since the base
			// end has already run.
			this.completed(false);
		}
		
		/// <summary>
		/// アクションの完了
		/// </summary>
		private void completed(System.Boolean isSetActionEnd = true)
		{
			this.enemyActionController.endStrikeMarker();
			
			if (isSetActionEnd)
				this.isActionEnd = true;
		}
		
		#endregion
	}
}
