/*
 * Performs a single backward swing. Type 0 requests SwingB, start adds the miss amount to the
 * anger rate, Run ends the action on IsFinishMove and refreshes the damage-run flag each frame,
 * and end resets the delay timer with no strike, because this action does not track strikes. The
 * permitted follow-ups match Attack except that 5 is not allowed.
 */
using System;
using app.Collision;
using app.Command;
using via;
using HitController = app.Collision.HitController;

namespace app.Em3000.Action
{
	public class AttackBack : Base
	{
		public override int ID
		{
			get { return 12; }
		}

		public override uint commandID
		{
			get { return Em3000CommandID.AttackBack; }
		}

		/// <summary>
		/// Numbers 22, 24, 21, 20, 32, 31 and 36 may always follow; anything else defers to the
		/// base rule.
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
		/// Only Type 0 is accepted; any other Type returns false without a request.
		/// </summary>
		public override bool request(ActionCode actionCode)
        {
			if (actionCode.Type == 0)
            {
				this.RequestParam.TagHash = new uint?(Em3000ActionTag.SwingB);
				this.RequestParam.CommandID = new uint?(this.commandID);
				this.RequestParam.RotateSpeed = 200f;
				return this.requestAction();
			}
			return false;
		}
		/// <summary>
		/// Same anger rule as Attack.start: MissAttack, or the Em8000 score in Em8000Scissors mode,
		/// is added at start whether or not the swing lands.
		/// </summary>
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
			param.Hashes.Add(Em3000ActionTag.SwingB);
			param.Enter = delegate(MotionDelegate.HandlerArg arg)
			{
				this.MyAction.IsWalkEnd = false;
			};
			param.Run = delegate(MotionDelegate.HandlerArg arg)
			{
				if (this.MyAction.IsFinishMove)
				{
					this.isActionEnd = true;
				}
				this.MyAction.IsCanDamageRun = this.isSeqDamageRun(arg.LayerIndex);
			};
		}
		public override void end()
        {
			base.end();
			// Null because this action never records strike info.
			this.MyAction.setActionDelayTimer(null);
		}
		public enum Type
		{
			SwingB
		}
	}
}
