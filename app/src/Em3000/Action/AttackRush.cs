/*
 * Runs a rush attack in one of four directions (Type 0 to 3 map to F, R, L and B). start adds the
 * miss amount to the anger rate. Run copies the latest strike, ends the action on finish move,
 * combo window, sequence end or near animation end, and applies homing and forward step. end
 * passes the strike to the delay timer unless a step-in ended the action, then clears IsStepInEnd.
 */
using System;
using app.Collision;
using app.Command;
using via;
using HitController = app.Collision.HitController;

namespace app.Em3000.Action
{
	public class AttackRush : Base
	{
		/// <summary>
		/// Cleared on Enter and refreshed in Run; null at end means no strike landed during this
		/// motion.
		/// </summary>
		private HitController.StrikeInfo    _StrikeInfo = null;
        public override int ID
        {
            get { return 13; }
		}

		public override uint commandID
		{
			get { return Em3000CommandID.AttackRush; }
		}

		/// <summary>
		/// Numbers 22, 24, 21, 32, 31 and 36 may always follow; 20 and 5 are not listed, unlike in
		/// Attack.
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
		/// <summary>
		/// Each accepted Type uses the same command ID and rotate speed 200; a value outside 0–3
		/// returns false.
		/// </summary>
		public override bool request(ActionCode actionCode)
        {
			if (actionCode.Type == 0)
			{
				this.RequestParam.TagHash = new uint?(Em3000ActionTag.AttackRushF);
				this.RequestParam.CommandID = new uint?(this.commandID);
				this.RequestParam.RotateSpeed = 200f;
				return this.requestAction();
			}
			else
			{
				if (actionCode.Type == 1)
				{
					this.RequestParam.TagHash = new uint?(Em3000ActionTag.AttackRushR);
					this.RequestParam.CommandID = new uint?(this.commandID);
					this.RequestParam.RotateSpeed = 200f;
					return this.requestAction();
				}
				else
				{
					if (actionCode.Type == 2)
					{
						this.RequestParam.TagHash = new uint?(Em3000ActionTag.AttackRushL);
						this.RequestParam.CommandID = new uint?(this.commandID);
						this.RequestParam.RotateSpeed = 200f;
						return this.requestAction();
					}
					else
					{
						if (actionCode.Type == 3)
						{
							this.RequestParam.TagHash = new uint?(Em3000ActionTag.AttackRushB);
							this.RequestParam.CommandID = new uint?(this.commandID);
							this.RequestParam.RotateSpeed = 200f;
							return this.requestAction();
						}
					}
				}
			}
			return false;
		}
		public override void start(ActionCode actionCode)
        {
			base.start(actionCode);
			if (this.MyThink.AngerParam != null)
			{
				var angerRate = this.MyStatus.AngerRate;
				var missAttack = this.MyThink.BattleMode != Em3000Think.Mode.Em8000Scissors ? this.MyThink.AngerParam.MissAttack : this.MyAction.getEm8000AngerScoreMiss();
				this.MyStatus.AngerRate = angerRate + missAttack;
			}
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
			param.Hashes.Add(Em3000ActionTag.AttackRushF);
			param.Hashes.Add(Em3000ActionTag.AttackRushR);
			param.Hashes.Add(Em3000ActionTag.AttackRushL);
			param.Hashes.Add(Em3000ActionTag.AttackRushB);
			param.Enter = delegate(MotionDelegate.HandlerArg arg)
			{
				this._StrikeInfo = null;
				this.MyAction.IsWalkEnd = false;
			};
			param.Run = delegate(MotionDelegate.HandlerArg arg)
			{
				if (this.MyStrike.hasStrikeInfo())
				{
					this._StrikeInfo = this.MyStrike.getStrikeInfo();
				}
				// Any of these conditions ends the action; they all set the same flag, so the
				// order only decides which check runs first.
				if (this.MyAction.IsFinishMove)
				{
					this.isActionEnd = true;
				}
				else
				{
					if (this.isSeqCombo(arg.LayerIndex) && this.MyAction.IsPreCombo)
					{
						this.isActionEnd = true;
					}
					else
					{
						if (this.isSeqEnd(arg.LayerIndex))
						{
							this.isActionEnd = true;
						}
						else
						{
							if (this.MySmoothAnimator.isNearlyEndExecuting)
							{
								this.isActionEnd = true;
							}
						}
					}
				}
				this.MyAction.IsCanDamageRun = this.isSeqDamageRun(arg.LayerIndex);
				this.updateHoming(200f);
				this.updateForwardStep();
			};
		}
		/// <summary>
		/// When a step-in ended the action, the delay timer is not set. IsStepInEnd is reset in
		/// both cases so it cannot affect the next action.
		/// </summary>
		public override void end()
		{
			base.end();
			if (!this.MyAction.IsStepInEnd)
			{
				this.MyAction.setActionDelayTimer(this._StrikeInfo);
			}
			this.MyAction.IsStepInEnd = false;
		}
		public enum Type
		{
			Forward,
			Right,
			Left,
			Back
		}

	}
}
