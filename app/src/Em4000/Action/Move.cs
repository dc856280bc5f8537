/*
 * Moves the enemy. request picks Walk, Jog or CrawlWalk, and Run then acts on the current code's
 * Type. Destination walks through successive destination targets and stops with WalkEnd when none
 * remain. Wanderer only homes. Normal stops near the target and resumes after an idle timer,
 * switches from walk to jog when far, keeps a guard overlay while the head is damaged, and makes a
 * legless body alternate crawling and waiting on random timers. The interval fields persist across
 * frames and drive these timers. Exit clears the guard layer and resets the motion speed.
 */
namespace app.Em4000.Action
{
	/// <summary>
	/// 移動行動
	/// </summary>
	public class Move : app.Em4000.Action.Base
	{
		#region 定義
		
		/// <summary>
		/// どこへ移動するか
		/// </summary>
		public enum Type
		{
			Normal, //普通に移動
			Destination, //移動先へ
			Wanderer, //徘徊へ
		};
		
		/// <summary>
		/// クロウオンリーの場合の、歩きと待機のモード
		/// </summary>
		private enum CrawlMode
		{
			Wait,
			Walk,
		}
		
		#endregion
	
		#region 変数
		
		/// <summary>
		/// 歩行タグを切り替えるインターバル
		/// </summary>
		private System.Single interval = 0.0f;
		
		/// <summary>
		/// アイドリング切り替えインターバル
		/// </summary>
		private System.Single idleInterval = 0.0f;
		
		/// <summary>
		/// クロウオンリーの場合の、歩きと待機の時間
		/// </summary>
		private System.Single crawlInterval = 0.0f;
		
		/// <summary>
		/// クロウオンリーの場合の、歩きと待機のモード
		/// </summary>
		private CrawlMode crawlMode = CrawlMode.Wait;
		
		#endregion
		
		#region プロパティ
		
		/// <summary>
		/// アクション番号
		/// </summary>
		public override System.Int32 ID
		{
			get
			{
				return (int)app.Em4000.ActionManager.ActionAlias.Move;
			}
		}
		
		/// <summary>
		/// アクション種別
		/// </summary>
		public override System.Int32 Category
		{
			get
			{
				return app.Enemy.Action.Category.FreeMove;
			}
		}
		
		#endregion
	
		#region メソッド

		/// <summary>
		/// ジョグすることが出来るかどうかを返します
		/// </summary>
		protected System.Boolean canJog()
		{
			// Jogging needs a target, intact legs and a distance of at least movement.range.y.
			if (this.myThink.Target == null)
				return false;
			
			// Both sides are squared, which gives the same result as comparing plain distances.
			// For example, range.y 5 and a distance of 6 compare 25 <= 36, so jogging is allowed.
			System.Single targetDistance = MathEx.sq(this.myThink.getTargetDistance());
			
			if (!this.myStatus.isLostLeg && MathEx.sq(this.myThink.battleDirective.movement.range.y) <= targetDistance)
				return true;
			
			return false;
		}
		
		/// <summary>
		/// 次の行動への移行の是非を判定を行います
		/// </summary>
		public override System.Boolean isPermitToNext(app.ActionCode next)
		{
			// SuspendMove is allowed only when the status is suspendable, and a second Move is
			// refused.
			if (next.No == (int)app.Em4000.ActionManager.ActionAlias.SuspendMove)
				return this.myStatus.isSuspendable;
			
			if (next.No == (int)app.Em4000.ActionManager.ActionAlias.Move)
				return false;
			
			// Patrol is refused unless its code's Type equals Destination; every other action is
			// allowed.
			if (next.No == (int)app.Em4000.ActionManager.ActionAlias.Patrol && next.Type != (int)app.Em4000.Action.Move.Type.Destination)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// アクションの要請
		/// </summary>
		public override System.Boolean request(app.ActionCode actionCode)
		{
			this.IsAutoActionEnd = false;
			this.updatePivotAngleFromNavi();
			
			//目的地が決まっている場合は歩行
			if (actionCode.Type == (int)Type.Destination)
				return this.requestEasyAction(app.Em4000ActionTag.Walk);
			
			if (this.canJog())
				return this.requestEasyAction(app.Em4000ActionTag.Jog);
			
			// While the head is damaged and the legs are intact, a guard motion plays on the guard
			// layer; the blade flag chooses between two motion ids.
			if (!this.myStatus.isLostLeg && this.myActionController.battleCondition.damagedHead)
				MotionExtension.changeMotionApp(this.motion, app.Em4000ActionController.guardLayerNo, 20u, (this.myActionController.battleCondition.isUseBlade) ? 4100u : 4000u, 0.0f, 20.0f, 1.0f);
			
			// Wait with a zero timer means the first crawl frame in Run starts a crawl walk at
			// once.
			crawlInterval = 0.0f;
			crawlMode = CrawlMode.Wait;
			
			this.updatePivotAngleFromNavi();
			
			return this.requestEasyAction((this.myStatus.isLostLeg) ? app.Em4000ActionTag.CrawlWalk : app.Em4000ActionTag.Walk);
		}
		
		/// <summary>
		/// 登録項目
		/// </summary>
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(app.Em4000ActionTag.Walk);
			param.Hashes.Add(app.Em4000ActionTag.Jog);
			param.Hashes.Add(app.Em4000ActionTag.CrawlWalk);
			param.Hashes.Add(app.Em4000ActionTag.WalkEnd);
			param.Hashes.Add(app.Em4000ActionTag.JogEnd);
			param.Hashes.Add(app.Em4000ActionTag.CrawlWalkInterval);
			
			param.Enter = (arg) =>
			{
				// Motion speed is the directive rate times the rank rate: 1.2 × 0.5 plays at 0.6.
				// Run reapplies it every frame.
				this.motion.setMotionSpeed(this.myThink.battleDirective.movement.animationSpeedRate * this.myActionController.latestAnimationSpeedRateForRank);
				this.enemyActionController.setPushBackNormal(false);
			};
			
			param.Run = (arg) =>
			{
				this.motion.setMotionSpeed(this.myThink.battleDirective.movement.animationSpeedRate * this.myActionController.latestAnimationSpeedRateForRank);
				
				if (this.currentCode.Type == (int)app.Em4000.Action.Move.Type.Destination)
				{
					System.Single distSq = this.myThink.getTargetDistanceSq();
					
					// On the Walk tag, reaching destinationThreshold (squared against squared
					// distance) or a completed navigation moves on to the next destination; a null
					// result means none is left.
					if ((MathEx.sq(this.myThink.battleDirective.movement.destinationThreshold) >= distSq || this.myThink.navigation.result == app.AI.AINavigationHelper.ResultType.Complete) && arg.TagHash == app.Em4000ActionTag.Walk)
					{
						if (this.myActionController.advanceDestinationTarget() == null)
							this.requestEasyAction(app.Em4000ActionTag.WalkEnd);
					}
				}
				else if (this.currentCode.Type != (int)app.Em4000.Action.Move.Type.Wanderer)
				{
					//目的地への直線距離を取得
					System.Single dist = this.myThink.getTargetDistanceSq();
					
					// Within walkToIdle.x of the target, staying there for idleIntervalTime
					// seconds stops the walk with WalkEnd.
					if (MathEx.sq(this.myThink.battleDirective.movement.walkToIdle.x) >= dist && arg.TagHash != app.Em4000ActionTag.WalkEnd && arg.TagHash != app.Em4000ActionTag.JogEnd)
					{
						//静止する
						this.idleInterval = this.idleInterval + via.Application.ElapsedSecond;
						
						if (this.idleInterval >= this.myThink.battleDirective.movement.idleIntervalTime)
						{
							this.idleInterval = 0.0f;
							this.requestEasyAction(app.Em4000ActionTag.WalkEnd);
						}
					}
					else if (arg.TagHash == app.Em4000ActionTag.WalkEnd || arg.TagHash == app.Em4000ActionTag.JogEnd)
					{
						//再び移動する
						this.idleInterval = this.idleInterval + via.Application.ElapsedSecond;
						
						// Resuming from an end tag also needs the controller's attack right;
						// without it the enemy keeps idling.
						if (this.idleInterval >= this.myThink.battleDirective.movement.idleIntervalTime && this.enemyActionController.hasAttackRight)
						{
							this.idleInterval = 0.0f;
							this.updatePivotAngleFromNavi();
							this.requestEasyAction((this.myStatus.isLostLeg) ? app.Em4000ActionTag.CrawlWalk : app.Em4000ActionTag.Walk);
						}
					}
					
					if (arg.TagHash != app.Em4000ActionTag.WalkEnd && arg.TagHash != app.Em4000ActionTag.JogEnd)
					{
						if (!this.myStatus.isLostLeg)
						{
							// Walk becomes Jog only from the Walk tag, and the guard overlay is
							// dropped with it.
							if (this.canJog() && this.interval >= this.myThink.battleDirective.movement.switchIntervalTime)
							{
								if (arg.TagHash == app.Em4000ActionTag.Walk)
								{
									this.requestEasyAction(app.Em4000ActionTag.Jog);
									MotionExtension.changeMotionAppToEmpty(this.motion, app.Em4000ActionController.guardLayerNo, 0.0f);
									this.interval = 0.0f;
								}
							}
							
							if (arg.TagHash == app.Em4000ActionTag.Walk)
							{
								// On Walk, the guard overlay follows damagedHead every frame,
								// fading out over 20 frames once the head is no longer damaged.
								if (this.myActionController.battleCondition.damagedHead)
									MotionExtension.changeMotionApp(this.motion, app.Em4000ActionController.guardLayerNo, 20u, (this.myActionController.battleCondition.isUseBlade) ? 4100u : 4000u, 0.0f, 20.0f, 1.0f);
								else
									MotionExtension.changeMotionAppToEmpty(this.motion, app.Em4000ActionController.guardLayerNo, 20.0f);
							}
							
							// This accumulates on Jog as well as on Walk, but it is reset only by
							// a walk-to-jog switch.
							this.interval += via.Application.ElapsedSecond;
						}
						else if (!this.myStatus.hasAttackRight)
						{
							// Crawling switches mode only while the status has no attack right.
							// Each switch sets a random time between the directive's x and y
							// bounds.
							this.crawlInterval -= via.Application.ElapsedSecond;
							
							switch (this.crawlMode)
							{
								case CrawlMode.Wait:
								{
									if (this.crawlInterval <= 0.0f)
									{
										this.crawlInterval = Util.getRandF(this.myThink.battleDirective.basic.crawlMoveTime.x, this.myThink.battleDirective.basic.crawlMoveTime.y);
										this.crawlMode = CrawlMode.Walk;
										this.requestEasyAction(app.Em4000ActionTag.CrawlWalk);
									}
									
									break;
								}
								
								case CrawlMode.Walk:
								{
									if (this.crawlInterval <= 0.0f)
									{
										this.crawlInterval = Util.getRandF(this.myThink.battleDirective.basic.crawlIntervalTime.x, this.myThink.battleDirective.basic.crawlIntervalTime.y);
										this.crawlMode = CrawlMode.Wait;
										this.requestEasyAction(app.Em4000ActionTag.CrawlWalkInterval);
									}
									
									break;
								}
							}
						}
					}
				}
				
				// Homing runs in every branch, including Wanderer, and uses the crawl or stand
				// value according to the leg state.
				this.updateHomingToMoveDirection((this.myStatus.isLostLeg) ? this.myThink.battleDirective.movement.naviCircleValueForCrawl : this.myThink.battleDirective.movement.naviCircleValueForStand);
			};
			
			param.Exit = (arg) =>
			{
				// Resetting to 1 keeps the next action from starting at the rank-scaled speed set
				// here.
				MotionExtension.changeMotionAppToEmpty(this.motion, app.Em4000ActionController.guardLayerNo, 10.0f);
				this.motion.setMotionSpeed(1.0f);
			};
		}

		#endregion
	}
}
