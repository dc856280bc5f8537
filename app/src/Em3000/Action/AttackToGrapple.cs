/*
 * Defines enemy action 15, an attack that can turn into a grapple. request maps the action code's
 * Type to one of ten motion tags, start raises the anger rate, and the handlers registered in
 * registerProcess run while one of those tags plays. Calls go request, then start, then Enter, Run
 * each frame and Exit for the motion, then end. The action shares state with the rest of the enemy
 * only through flags on MyAction: IsNonHPAttack, IsWalkEnd, IsCanDamageRun, IsStepInEnd and
 * IsHitAttackToGrapple.
 */
using System;
using app.Collision;
using app.Command;
using via;
using HitController = app.Collision.HitController;

namespace app.Em3000.Action
{
	/// <summary>
	/// Attack that can lead into a grapple. Types 0 to 4 and 5 to 9 pair the same moves with plain
	/// and T animations, following the Type enum.
	/// </summary>
	public class AttackToGrapple : Base
	{
		public override int ID
		{
			get { return 15; }
		}

		public override uint commandID
		{
			get { return Em3000CommandID.AttackToGrapple; }
		}

		/// <summary>
		/// Actions 22, 24, 21, 20, 5, 32, 31 and 36 may cut in; every other action falls back to
		/// the base rule. Unlike AttackRush, this list also admits 20 and 5.
		/// </summary>
		public override bool isPermitToNext(ActionCode next)
        {
			if (next.No == 22)
            {
				return true;
			}
			if (next.No == 24)
            {
				return true;
			}
			if (next.No == 21)
            {
				return true;
			}
			if (next.No == 20)
            {
				return true;
			}
			if (next.No == 5)
            {
				return true;
			}
			if (next.No == 32)
            {
				return true;
			}
			if (next.No == 31)
            {
				return true;
			}
			if (next.No == 36)
            {
				return true;
			}
			return base.isPermitToNext(next);
        }
		public override bool request(ActionCode actionCode)
        {
			// Reset on every request so a value set elsewhere does not carry into this attack.
			this.IsAutoActionEnd = true;
			// Every branch sets the same command ID and a rotate speed of 200 and differs only in
			// the tag. A Type outside 0 to 9 makes no request and returns false, though
			// IsAutoActionEnd has already been set above.
			if (actionCode.Type == 0)
			{
				this.RequestParam.TagHash = new uint?(Em3000ActionTag.CommonGrab);
				this.RequestParam.CommandID = new uint?(this.commandID);
				this.RequestParam.RotateSpeed = 200f;
				return this.requestAction();
			}
			else
			{
				if (actionCode.Type == 1)
				{
					this.RequestParam.TagHash = new uint?(Em3000ActionTag.NeckSlash);
					this.RequestParam.CommandID = new uint?(this.commandID);
					this.RequestParam.RotateSpeed = 200f;
					return this.requestAction();
				}
				else
				{
					if (actionCode.Type == 2)
					{
						this.RequestParam.TagHash = new uint?(Em3000ActionTag.ShovelLift);
						this.RequestParam.CommandID = new uint?(this.commandID);
						this.RequestParam.RotateSpeed = 200f;
						return this.requestAction();
					}
					else
					{
						if (actionCode.Type == 3)
						{
							this.RequestParam.TagHash = new uint?(Em3000ActionTag.CutLeg);
							this.RequestParam.CommandID = new uint?(this.commandID);
							this.RequestParam.RotateSpeed = 200f;
							return this.requestAction();
						}
						else
						{
							if (actionCode.Type == 4)
							{
								this.RequestParam.TagHash = new uint?(Em3000ActionTag.Climax);
								this.RequestParam.CommandID = new uint?(this.commandID);
								this.RequestParam.RotateSpeed = 200f;
								return this.requestAction();
							}
							else
							{
								// Types 5 to 9 are the T partners of types 0 to 4. For example,
								// Type 6 gives TNeckSlash, the partner of Type 1 (6 - 5 = 1).
								if (actionCode.Type == 5)
								{
									this.RequestParam.TagHash = new uint?(Em3000ActionTag.TCommonGrab);
									this.RequestParam.CommandID = new uint?(this.commandID);
									this.RequestParam.RotateSpeed = 200f;
									return this.requestAction();
								}
								else
								{
									if (actionCode.Type == 6)
									{
										this.RequestParam.TagHash = new uint?(Em3000ActionTag.TNeckSlash);
										this.RequestParam.CommandID = new uint?(this.commandID);
										this.RequestParam.RotateSpeed = 200f;
										return this.requestAction();
									}
									else
									{
										if (actionCode.Type == 7)
										{
											this.RequestParam.TagHash = new uint?(Em3000ActionTag.TShovelLift);
											this.RequestParam.CommandID = new uint?(this.commandID);
											this.RequestParam.RotateSpeed = 200f;
											return this.requestAction();
										}
										else
										{
											if (actionCode.Type == 8)
											{
												this.RequestParam.TagHash = new uint?(Em3000ActionTag.TCutLeg);
												this.RequestParam.CommandID = new uint?(this.commandID);
												this.RequestParam.RotateSpeed = 200f;
												return this.requestAction();
											}
											else
											{
												if (actionCode.Type == 9)
												{
													this.RequestParam.TagHash = new uint?(Em3000ActionTag.TClimax);
													this.RequestParam.CommandID = new uint?(this.commandID);
													this.RequestParam.RotateSpeed = 200f;
													return this.requestAction();
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return false;
		}
		public override void start(ActionCode actionCode)
        {
			base.start(actionCode);
			// Cleared on start so an earlier step-in does not affect this attack.
			this.MyAction.IsStepInEnd = false;
			// The anger rate is raised only when anger parameters exist. In Em8000Scissors mode
			// the increase comes from the controller's miss score; in any other mode it comes from
			// MissAttack. For example, a rate of 10 with an increase of 5 becomes 15.
			if (this.MyThink.AngerParam != null)
            {
				var angerRate = this.MyStatus.AngerRate;
				var missAttack = this.MyThink.BattleMode != Em3000Think.Mode.Em8000Scissors ? this.MyThink.AngerParam.MissAttack : this.MyAction.getEm8000AngerScoreMiss();
				this.MyStatus.AngerRate = angerRate + missAttack;
			}
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
			// All ten tags are registered so the handlers below fire whichever motion request
			// chose. A tag that request can pick but that is not listed here would play with no
			// Enter, Run or Exit handling.
			param.Hashes.Add(Em3000ActionTag.CommonGrab);
			param.Hashes.Add(Em3000ActionTag.NeckSlash);
			param.Hashes.Add(Em3000ActionTag.ShovelLift);
			param.Hashes.Add(Em3000ActionTag.CutLeg);
			param.Hashes.Add(Em3000ActionTag.Climax);
			param.Hashes.Add(Em3000ActionTag.TCommonGrab);
			param.Hashes.Add(Em3000ActionTag.TNeckSlash);
			param.Hashes.Add(Em3000ActionTag.TShovelLift);
			param.Hashes.Add(Em3000ActionTag.TCutLeg);
			param.Hashes.Add(Em3000ActionTag.TClimax);
			// Only the two neck slash variants are marked as non-HP attacks; the flag is cleared
			// first so other moves never inherit it.
			param.Enter = delegate(MotionDelegate.HandlerArg arg)
			{
				this.MyAction.IsNonHPAttack = false;
				this.MyAction.IsWalkEnd = false;
				if (arg.TagHash == Em3000ActionTag.NeckSlash || arg.TagHash == Em3000ActionTag.TNeckSlash)
				{
					this.MyAction.IsNonHPAttack = true;
				}
			};
			param.Run = delegate(MotionDelegate.HandlerArg arg)
			{
				// A successful grapple hit ends the action at once, before the motion finishes.
				if (this.MyAction.IsHitAttackToGrapple)
				{
					this.isActionEnd = true;
				}
				// IsCanDamageRun follows the sequence track on every frame, so it is true only
				// inside the track's damage-run window. Homing uses 200, the same figure as
				// RotateSpeed in request. updateForwardStep issues at most one step, because the
				// base start clears its flag once per action.
				this.MyAction.IsCanDamageRun = this.isSeqDamageRun(arg.LayerIndex);
				this.updateHoming(200f);
				this.updateForwardStep();
			};
			// Cleared on exit as well so the non-HP mark never outlives the neck slash motion.
			param.Exit = delegate(MotionDelegate.HandlerArg arg)
			{
				this.MyAction.IsNonHPAttack = false;
			};
		}
		/// <summary>
		/// base.end runs first, so the rank manager is refreshed before the delay timer is decided.
		/// </summary>
		public override void end()
		{
			base.end();
            // After a grapple hit the delay timer is not set here; otherwise it is set without
            // strike info.
            if (!this.MyAction.IsHitAttackToGrapple)
            {
                this.MyAction.setActionDelayTimer(null);
            }
        }
		/// <summary>
		/// The enum order matches the Type numbers that request checks, so moving a member changes
		/// which tag a given number plays.
		/// </summary>
		public enum Type
		{
			CommonGrab,
			NeckSlash,
			ShovelLift,
			CutLeg,
			Climax,
			TCommonGrab,
			TNeckSlash,
			TShovelLift,
			TCutLeg,
			TClimax
		}

	}
}
