/*
 * Runs a fall and its landing. request turns on fall movement and picks the standing or crawling
 * fall tag from the leg state. Run swaps the fall tag for the matching landing once the status
 * stops falling or the fall motion ends. A body missing both arms and both legs self-destructs
 * instead of landing. The landing ends the action on motion end, or earlier near the player or
 * with an attack permit.
 */
namespace app.Em4000.Action
{
	/// <summary>
	/// 落下行動
	/// </summary>
	public class Falling : app.Em4000.Action.Base
	{
		/// <summary>
		/// アクション番号
		/// </summary>
		public override System.Int32 ID
		{
			get
			{
				return (int)app.Em4000.ActionManager.ActionAlias.Falling;
			}
		}
		
		/// <summary>
		/// アクション種別
		/// </summary>
		public override System.Int32 Category
		{
			get
			{
				return app.Enemy.Action.Category.Etc;
			}
		}
		
		/// <summary>
		/// アクションの要請
		/// </summary>
		public override System.Boolean request(app.ActionCode actionCode)
		{
			// The same limbless condition makes Run self-destruct on landing; here it also
			// registers a skip id with the hit controller before the fall starts.
			if (this.myStatus.isLostBothArm && this.myStatus.isLostBothLeg)
				this.myActionController.hitController.addRequestSkipId(0);
			
			this.IsAutoActionEnd = false;
			// Press adjustment stays off during the fall and is turned back on once the landing is
			// chosen in Run.
			this.myActionController.setFallMovement(true);
			this.myActionController.setAdjustPress(false);
			
			// A legless body uses the crawl fall, and later the crawl landing.
			if (this.myStatus.isLostLeg)
				return this.requestEasyAction(app.Em4000ActionTag.FallingCrawl);
			
			return this.requestEasyAction(app.Em4000ActionTag.Falling);
		}
		
		/// <summary>
		/// 着地タグかどうか
		/// </summary>
		private System.Boolean isLanding(MotionDelegate.HandlerArg arg)
		{
			return arg.TagHash == app.Em4000ActionTag.Landing || arg.TagHash == app.Em4000ActionTag.LandingCrawl;
		}
		
		/// <summary>
		/// 落下タグかどうか
		/// </summary>
		private System.Boolean isFalling(MotionDelegate.HandlerArg arg)
		{
			return arg.TagHash == app.Em4000ActionTag.Falling || arg.TagHash == app.Em4000ActionTag.FallingCrawl;
		}
		
		/// <summary>
		/// 登録項目
		/// </summary>
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em4000ActionTag.Falling);
			param.Hashes.Add(app.Em4000ActionTag.Landing);
			param.Hashes.Add(app.Em4000ActionTag.FallingCrawl);
			param.Hashes.Add(app.Em4000ActionTag.LandingCrawl);
			
			param.Enter = (arg) =>
			{
				this.enemyActionController.setPushBackNormal(false);
			};
			
			param.Run = (arg) =>
			{
				// Set every frame, before a landing request below can be issued.
				this.RequestParam.InterpolationFrame = 3.0f;
				
				// Reads as: on a fall tag and either the status has stopped falling or the fall
				// motion has ended.
				if (!this.myStatus.isFalling && this.isFalling(arg) || (MotionMgr.isMotionEnd(arg.LayerIndex) && this.isFalling(arg)))
				{
					this.myActionController.setAdjustPress(true);
					// The vertical component of the fall vector goes into the FallingHeight motion
					// variable before the landing tag is requested.
					this.myActionController.myMotionManager.setFloatToMotionVariable(EnemyMotionHash.Variables.FallingHeight, this.myActionController.movementController.FallVector.y);
					
					if (this.myStatus.isLostBothArm && this.myStatus.isLostBothLeg)
						this.myActionController.selfDie(app.EnemyActionController.SelfDieReasonType.Falling);
					else
						this.requestEasyAction((this.myStatus.isLostLeg) ? app.Em4000ActionTag.LandingCrawl : app.Em4000ActionTag.Landing);
				}
				
				// Only a landing tag's end finishes the action; the end of a fall tag leads into a
				// landing instead.
				if (MotionMgr.isMotionEnd(arg.LayerIndex) && this.isLanding(arg))
					this.isActionEnd = true;
				
				// During a landing, a player within landingCancelRange or an attack permit ends
				// the action early.
				if (this.isLanding(arg))
					if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, this.myThink.battleDirective.basic.landingCancelRange) || this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0f))
						this.isActionEnd = true;
			};
		}
	}
}
