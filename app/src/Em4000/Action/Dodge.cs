/*
 * Runs the sidestep. request sets up the dodge variation from the nearby walls or the target's
 * side and plays Dodge. Run keeps the interpolation frame and homing updated and ends the action
 * when the motion ends. While still in the base Dodge tag, it can also end early or switch to a
 * strike or move follow-up, depending on the player's distance and the directive's cancel
 * settings.
 */
namespace app.Em4000.Action
{
	/// <summary>
	/// ダッジ行動
	/// </summary>
	public class Dodge : app.Em4000.Action.Base
	{
		#region プロパティ
		
		/// <summary>
		/// アクション番号
		/// </summary>
		public override System.Int32 ID
		{
			get
			{
				return (int)app.Em4000.ActionManager.ActionAlias.Dodge;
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
		/// アクションの要請
		/// </summary>
		public override System.Boolean request(app.ActionCode actionCode)
		{
			this.IsAutoActionEnd = false;
			
			// With no wall on either side, the variation depends on whether the target lies to the
			// left over 180 degrees: left gives 0, otherwise 2. With a wall, a left wall gives 2
			// and only a right wall gives 0, so the left wall wins when both are found.
			if (!this.myActionController.battleCondition.isFoundLeftWall && !this.myActionController.battleCondition.isFoundRightWall)
				this.myActionController.setupDodgeVariables((MoldedActionController.DodgeVariation)((app.MathEx.isLeftDeg(this.myActionController.GameObject.Transform, this.myThink.Target.Transform.Position, 180.0f)) ? 0 : 2));
			else
				this.myActionController.setupDodgeVariables((MoldedActionController.DodgeVariation)((this.myActionController.battleCondition.isFoundLeftWall) ? 2 : 0));
			
			return this.requestEasyAction(Em4000ActionTag.Dodge);
		}
		
		/// <summary>
		/// 登録項目
		/// </summary>
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4000ActionTag.Dodge);
			param.Hashes.Add(Em4000ActionTag.DodgeCancelMove);
			param.Hashes.Add(Em4000ActionTag.DodgeCancelStrike);

			param.Enter = (arg) =>
			{
				this.enemyActionController.setPushBackNormal(false);
			};
			
			param.Run = (arg) =>
			{
				// Set every frame, before the cancel requests below can be issued.
				this.RequestParam.InterpolationFrame = 7.0f;
				this.updateHomingToMoveDirection(this.myThink.battleDirective.dodge.homingSpeed);

				// This does not return, so the cancel checks below still run on the frame the
				// motion ends.
				if (MotionMgr.isMotionEnd(arg.LayerIndex))
					this.isActionEnd = true;

				if (this.myThink.battleDirective.dodge.isUseCancelSequence)
				{
					// Cancels are checked only in the base Dodge tag. Once a follow-up tag is
					// playing, no further switch happens.
					if (arg.TagHash == Em4000ActionTag.Dodge)
					{
						// With isCancelWithEnd, the action simply ends instead of playing a
						// follow-up motion; the return skips everything after it.
						if (this.myThink.battleDirective.dodge.isCancelWithEnd)
						{
							if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, this.myThink.battleDirective.dodge.nearPlayerRange) || this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.FarPlayer, this.myThink.battleDirective.dodge.farPlayerRange))
							{
								this.isActionEnd = true;
								return;
							}
						}
						else
						{
							// Near is tested first: within nearPlayerRange the dodge turns into a
							// strike. Only otherwise does leaving farPlayerRange turn it into a
							// move.
							if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.NearPlayer, this.myThink.battleDirective.dodge.nearPlayerRange))
								this.requestEasyAction(Em4000ActionTag.DodgeCancelStrike);
							else if (this.myStatus.isCancelTiming(MoldedActionController.CancelTimingType.FarPlayer, this.myThink.battleDirective.dodge.farPlayerRange))
								this.requestEasyAction(Em4000ActionTag.DodgeCancelMove);
						}
					}
				}
				
			};
		}

		#endregion
	}
}
