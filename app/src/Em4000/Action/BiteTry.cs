/*
 * Runs the bite attempt that can turn into a grapple. request clears overlays and strike marks and
 * plays BiteTry. Enter opens the strike marker. Each frame Run homes, and if the strike has marked
 * a target and a grapple transition is allowed, it checks line of sight and unevenness before
 * handing over to the grapple. Otherwise an enabled cancel sequence or the motion's end finishes
 * the action. completed and end() close the marker the same way as the crawl bite.
 */
namespace app.Em4000.Action
{
	/// <summary>
	/// 噛み付き試行行動
	/// </summary>
	public class BiteTry : app.Em4000.Action.Base
	{
		#region プロパティ
		
		/// <summary>
		/// アクション番号
		/// </summary>
		public override System.Int32 ID
		{
			get
			{
				return (int)app.Em4000.ActionManager.ActionAlias.BiteTry;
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
			// Grapple may interrupt, which is the transition successAttackToGrapple leads to.
			if (next.No == (int)app.Em4000.ActionManager.ActionAlias.Grapple)
				return true;
			
			return base.isPermitToNext(next);
		}
		
		/// <summary>
		/// アクションの要請
		/// </summary>
		public override System.Boolean request(app.ActionCode actionCode)
		{
			// Unlike the other actions here, this one sets automatic action end to true.
			this.IsAutoActionEnd = true;
			MotionExtension.changeMotionAppToEmpty(this.motion, Em4000ActionController.damageLayerNo, Em4000ActionController.damageEaseoutFrame);
			// The guard layer is dropped with zero ease-out frames, while the damage layer eases
			// out over its usual frame count.
			MotionExtension.changeMotionAppToEmpty(this.motion, app.Em4000ActionController.guardLayerNo, 0.0f);
			this.enemyActionController.clearStrikeMarked();
			return this.requestEasyAction(app.Em4000ActionTag.BiteTry);
		}
		
		/// <summary>
		/// 登録項目
		/// </summary>
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4000ActionTag.BiteTry);

			param.Enter = (arg) =>
			{
				this.enemyActionController.startStrikeMarker();
				this.enemyActionController.setPushBackNormal(false);
			};
			
			param.Run = (arg) =>
			{
				this.updateHomingToMoveDirection(this.myThink.battleDirective.middleBiteTry.homingSpeed);
				
				// The grapple path needs both a recorded strike mark and the controller's
				// permission to move into a grapple.
				if (this.enemyActionController.isStrikeMarked() && this.enemyActionController.isTransitionToGrapple())
				{
					if (this.myThink.Target != null)
					{
						app.Collision.CollisionSystem.HitResult hit = new app.Collision.CollisionSystem.HitResult();
						
						via.vec3 up = new via.vec3(0.0f, 0.5f, 0.0f);
						// The ray runs between points 0.5 above the enemy and the target and uses
						// the terrain filter. A hit means terrain blocks the line, which rules out
						// the grapple.
						System.Boolean isHitRay = SingletonBehavior<app.Collision.CollisionSystem>.Instance.castRay(this.enemyActionController.GameObject.Transform.Position + up, this.myThink.Target.Transform.Position + up, ref hit, app.Collision.CollisionSystem.Filter.TerrainCheckEnemy, true);
						
						// Unevenness must be at most 0.5 and the line must be clear. For example,
						// an unevenness of 0.7 leaves the bite running.
						if (this.Grapple.calcUneven(this.myThink.Target) <= 0.5f && !isHitRay)
						{
							this.myActionController.successAttackToGrapple(1);
							this.completed();
						}
					}
				}
				else if (this.myThink.battleDirective.middleBiteTry.isUseCancelSequence)
					if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, this.myThink.battleDirective.middleBiteTry.nearPlayerRange) || this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.HasAttackPermit, 0.0f))
						this.completed();

				// The motion's end finishes the bite whatever happened above.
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
