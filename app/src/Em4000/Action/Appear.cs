/*
 * Runs the enemy's entrance. request picks one entrance motion tag from the battle condition's
 * appear type. The handlers registered in registerProcess then drive that tag on enter, on each
 * frame and on exit. Run chains the two-stage entrances (corpse start into corpse landing, shout
 * wait into shout). It calls completedAppear when a motion ends, when the player comes within the
 * cancel range, or on exit. completedAppear is the single place that sets the action end,
 * re-enables the Press collision layer and press adjustment, and marks the status as appeared.
 */
namespace app.Em4000.Action
{
	/// <summary>
	/// 登場行動
	/// </summary>
	public class Appear : app.Em4000.Action.Base
	{
		/// <summary>
		/// アクション番号
		/// </summary>
		public override System.Int32 ID
		{
			get
			{
				return (int)app.Em4000.ActionManager.ActionAlias.Appear;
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
		/// 登場行動の完了判定
		/// </summary>
		private void completedAppear(System.UInt32 currentHash)
		{
			// While the FirstStay tag plays, nothing in this class ends the action. That includes
			// Exit and the near-player cancel, since both route through this early return.
			if (currentHash == app.Em4000ActionTag.AppearFirstStay)
				return;
			
			this.isActionEnd = true;
			this.myActionController.hitController.enableLayer(app.Collision.CollisionSystem.Layer.Press);
			this.myStatus.isAppeared = true;
			this.myActionController.setAdjustPress(true);
			
			// Resetting appearType to Default stops a later request from replaying the mimicry
			// entrance. Default has no case in request's switch, so it falls through to
			// AppearStand.
			if (currentHash == app.Em4000ActionTag.AppearMimicry)
				this.myActionController.battleCondition.appearType = app.Em4000.ThinkAppearSet.Type.Default;
		}
		
		/// <summary>
		/// 次の行動への移行の是非を判定を行います
		/// </summary>
		public override System.Boolean isPermitToNext(app.ActionCode next)
		{
			// A new Appear request may replace the running one, so the entrance can be re-chosen
			// from the current appear type; every other action is decided by the base rules.
			if (next.No == (int)ActionManager.ActionAlias.Appear)
				return true;
			
			return base.isPermitToNext(next);
		}
		
		/// <summary>
		/// アクションの要請
		/// </summary>
		public override System.Boolean request(app.ActionCode actionCode)
		{
			// The action is ended by hand through completedAppear, and press adjustment stays off
			// until the entrance finishes or a tag handler turns it back on.
			this.IsAutoActionEnd = false;
			this.myActionController.setAdjustPress(false);
			
			// Each listed appear type maps to exactly one starting tag. Any other value, including
			// Default, falls out of the switch to AppearStand.
			switch (this.myActionController.battleCondition.appearType)
			{
				case ThinkAppearSet.Type.FromLow2_Speedy:
				{
					return this.requestEasyAction(app.Em4000ActionTag.AppearLow2);
				}
				
				case ThinkAppearSet.Type.FromMiddle2_Micheal:
				{
					return this.requestEasyAction(app.Em4000ActionTag.AppearMiddle2);
				}
				
				case ThinkAppearSet.Type.FromMiddle4_Speedy:
				{
					return this.requestEasyAction(app.Em4000ActionTag.AppearMiddle4);
				}
				
				case ThinkAppearSet.Type.FromCeil2_Speedy:
				{
					return this.requestEasyAction(app.Em4000ActionTag.AppearCeiling2);
				}
				
				case ThinkAppearSet.Type.FromCrawlLow2_Speedy:
				{
					return this.requestEasyAction(app.Em4000ActionTag.AppearCrawlLow2);
				}
				
				case ThinkAppearSet.Type.FromCrawlMiddle2_Speedy:
				{
					return this.requestEasyAction(app.Em4000ActionTag.AppearCrawlMiddle2);
				}
				
				case ThinkAppearSet.Type.FromMimicry:
				{
					return this.requestEasyAction(app.Em4000ActionTag.AppearMimicry);
				}
				
				case ThinkAppearSet.Type.FromFirst:
				{
					return this.requestEasyAction(app.Em4000ActionTag.AppearFirst);
				}
				
				case ThinkAppearSet.Type.FromFirstStay:
				{
					return this.requestEasyAction(app.Em4000ActionTag.AppearFirstStay);
				}
				
				// A corpse entrance starts with CorpseStart only; CorpseLanding has no case here
				// and is reached only from Run.
				case ThinkAppearSet.Type.FromCorpse:
				{
					return this.requestEasyAction(app.Em4000ActionTag.AppearCorpseStart);
				}
				
				case ThinkAppearSet.Type.FromMorgue:
				{
					return this.requestEasyAction(app.Em4000ActionTag.AppearMorgue1);
				}
				
				case ThinkAppearSet.Type.Shout:
				{
					return this.requestEasyAction(app.Em4000ActionTag.AppearShout);
				}
				
				case ThinkAppearSet.Type.ShoutWait:
				{
					return this.requestEasyAction(app.Em4000ActionTag.AppearShoutWait);
				}
				
				case ThinkAppearSet.Type.FromGround:
				{
					return this.requestEasyAction(app.Em4000ActionTag.AppearFromGround);
				}
				
				case ThinkAppearSet.Type.Summon:
				{
					return this.requestEasyAction(app.Em4000ActionTag.AppearSummon);
				}
			}
			
			return this.requestEasyAction(app.Em4000ActionTag.AppearStand);
		}
		
		/// <summary>
		/// 登録項目
		/// </summary>
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			// Every tag requested here or chained from Run must be listed, including
			// CorpseLanding, or these handlers would not receive it.
			param.Hashes.Add(app.Em4000ActionTag.AppearStand);
			param.Hashes.Add(app.Em4000ActionTag.AppearLow2);
			param.Hashes.Add(app.Em4000ActionTag.AppearMiddle2);
			param.Hashes.Add(app.Em4000ActionTag.AppearMiddle4);
			param.Hashes.Add(app.Em4000ActionTag.AppearCeiling2);
			param.Hashes.Add(app.Em4000ActionTag.AppearCrawlLow2);
			param.Hashes.Add(app.Em4000ActionTag.AppearCrawlMiddle2);
			param.Hashes.Add(app.Em4000ActionTag.AppearMimicry);
			param.Hashes.Add(app.Em4000ActionTag.AppearFirst);
			param.Hashes.Add(app.Em4000ActionTag.AppearFirstStay);
			param.Hashes.Add(app.Em4000ActionTag.AppearCorpseStart);
			param.Hashes.Add(app.Em4000ActionTag.AppearCorpseLanding);
			param.Hashes.Add(app.Em4000ActionTag.AppearMorgue1);
			param.Hashes.Add(app.Em4000ActionTag.AppearShout);
			param.Hashes.Add(app.Em4000ActionTag.AppearShoutWait);
			param.Hashes.Add(app.Em4000ActionTag.AppearFromGround);
			param.Hashes.Add(app.Em4000ActionTag.AppearSummon);
			
			// Enter sets up movement per tag: AppearFirst starts the first-appear sequence, and
			// CorpseStart and Ceiling2 switch to fall movement.
			param.Enter = (arg) =>
			{
				if (arg.TagHash == app.Em4000ActionTag.AppearFirst)
					this.myActionController.startFirstAppear();
				
				if (arg.TagHash == app.Em4000ActionTag.AppearCorpseStart || arg.TagHash == app.Em4000ActionTag.AppearCeiling2)
					this.myActionController.setFallMovement(true);
				
				// Press collision is turned off only for the corpse drop and comes back on in
				// completedAppear. Every other tag starts with press adjustment off.
				if (arg.TagHash == app.Em4000ActionTag.AppearCorpseStart)
				{
					this.myActionController.hitController.disableLayer(app.Collision.CollisionSystem.Layer.Press);
					this.myActionController.setAdjustPress(true);
				}
				else
					this.myActionController.setAdjustPress(false);
				
				// Overrides the false set by the else branch just above, so landing keeps press
				// adjustment on.
				if (arg.TagHash == app.Em4000ActionTag.AppearCorpseLanding)
					this.myActionController.setAdjustPress(true);
				
				this.enemyActionController.setPushBackNormal(false);
			};
			
			param.Run = (arg) =>
			{
				// Outside the corpse tags, press adjustment follows the terrain flag every frame:
				// isIgnoreTerrain true turns it off, false turns it on.
				if (arg.TagHash != app.Em4000ActionTag.AppearCorpseStart && arg.TagHash != app.Em4000ActionTag.AppearCorpseLanding)
					this.myActionController.setAdjustPress(!this.myActionController.isIgnoreTerrain);
				
				if (arg.TagHash == app.Em4000ActionTag.AppearCorpseLanding)
				{
					// A landing finishes when its motion ends, or earlier if the status is
					// free-track and legless.
					if ((this.myStatus.isFreeTrack && this.myStatus.isLostLeg) || MotionMgr.isMotionEnd(arg.LayerIndex))
						this.completedAppear(arg.TagHash);
				}
				else if (MotionMgr.isMotionEnd(arg.LayerIndex) && arg.TagHash != app.Em4000ActionTag.AppearFirstStay)
				{
					// On motion end, CorpseStart chains to the landing and ShoutWait may switch to
					// Shout; every other tag completes the entrance.
					if (arg.TagHash == app.Em4000ActionTag.AppearCorpseStart)
					{
						this.myActionController.setAdjustPress(true);
						this.requestEasyAction(app.Em4000ActionTag.AppearCorpseLanding);
					}
					else if (arg.TagHash == app.Em4000ActionTag.AppearShoutWait)
					{
						// && binds tighter than ||, so this reads (sight check finished and player
						// not seen) or not occluded. If neither holds, no request is made here.
						if (this.myActionController.battleCondition.isFoundSightToPlayerCompleted && !this.myActionController.battleCondition.isFoundSightToPlayer || !this.myStatus.isOccluded)
						{
							this.requestEasyAction(app.Em4000ActionTag.AppearShout);
							
							via.vec3 toTargetDir = GameManager.getPlayer().Transform.Position - this.myActionController.GameObject.Transform.Position;
							
							// The warp keeps the current position and only rotates the enemy so
							// that its Z axis points at the player.
							this.myOrder.warp(this.myActionController.GameObject.Transform.Position, via.quaternion.makeRotationArc(via.vec3.AxisZ, MathEx.normalize(toTargetDir)));
						}
					}
					else
						this.completedAppear(arg.TagHash);
				}
				else if (arg.TagHash == app.Em4000ActionTag.AppearCorpseStart && this.myActionController.movementController.IsFoundGround)
				{
					// If ground is found before CorpseStart's motion ends, a fully limbless body
					// self-destructs once the motion ends; any other body lands at once.
					if (this.myActionController.battleCondition.isLostLeftLeg && this.myActionController.battleCondition.isLostRightLeg && this.myActionController.battleCondition.isLostLeftArm && this.myActionController.battleCondition.isLostRightArm)
					{
						if (MotionMgr.isMotionEnd(arg.LayerIndex))
							this.myActionController.selfDie(app.EnemyActionController.SelfDieReasonType.Falling);
					}
					else
					{
						this.myActionController.setAdjustPress(true);
						this.requestEasyAction(app.Em4000ActionTag.AppearCorpseLanding);
					}
				}
				
				// The near-player cancel is checked on every tag each frame.
				if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, this.myThink.battleDirective.basic.appearCancelRange))
					this.completedAppear(arg.TagHash);
			};
			
			param.Exit = (arg) =>
			{
				// Leaving any tag completes the entrance, so the appeared state is set even when
				// the action is cut short.
				this.completedAppear(arg.TagHash);
			};
		}
	}
}
