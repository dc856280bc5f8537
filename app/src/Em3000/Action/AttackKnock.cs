/*
 * Runs a forward (Type 0) or backward (Type 1) knock attack. During the forward motion it can
 * switch into SupportSwingCombo. Each Run frame refreshes the damage-run flag. On the AttackKnockF
 * tag it also checks the support conditions and applies homing, so the backward knock gets no
 * homing. Unlike the other attacks, this action leaves the anger rate and the delay timer
 * unchanged, and it does not set isActionEnd itself.
 */
using System;
using app.Collision;
using app.Command;
using via;
using HitController = app.Collision.HitController;

namespace app.Em3000.Action
{
	public class AttackKnock : Base
	{
		/// <summary>
		/// Set on AttackKnockF frames when the target is far enough away or the player is getting
		/// into a car; cleared on Enter.
		/// </summary>
		private bool _IsSupport;
		public override int ID
		{
			get { return 14; }
		}

		public override uint commandID
		{
			get { return Em3000CommandID.AttackKnock; }
		}

		/// <summary>
		/// Same follow-ups as Attack, except that 23 is allowed instead of 20 and 5.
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
			if (next.No == 23)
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
		/// Type 0 maps to AttackKnockF and Type 1 to AttackKnockB; other values return false.
		/// </summary>
		public override bool request(ActionCode actionCode)
        {
			if (actionCode.Type == 0)
			{
				this.RequestParam.TagHash = new uint?(Em3000ActionTag.AttackKnockF);
				this.RequestParam.CommandID = new uint?(this.commandID);
				this.RequestParam.RotateSpeed = 200f;
				return this.requestAction();
			}
			else
			{
				if (actionCode.Type == 1)
				{
					this.RequestParam.TagHash = new uint?(Em3000ActionTag.AttackKnockB);
					this.RequestParam.CommandID = new uint?(this.commandID);
					this.RequestParam.RotateSpeed = 200f;
					return this.requestAction();
				}
			}
			return false;
		}
		public override void start(ActionCode actionCode)
        {
			base.start(actionCode);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
			param.Hashes.Add(Em3000ActionTag.AttackKnockF);
			param.Hashes.Add(Em3000ActionTag.AttackKnockB);
			param.Hashes.Add(Em3000ActionTag.SupportSwingCombo);
			param.Enter = delegate(MotionDelegate.HandlerArg arg)
			{
				this._IsSupport = false;
				this.MyAction.IsWalkEnd = false;
			};
			param.Run = delegate(MotionDelegate.HandlerArg arg)
			{
				this.MyAction.IsCanDamageRun = this.isSeqDamageRun(arg.LayerIndex);
				// With cancel-to-move allowed, a horizontal distance of at least
				// DistanceCancelAttack, or the player getting into a car, requests
				// SupportSwingCombo. For example, a distance of 7 with a threshold of 5 qualifies.
				if (arg.TagHash == Em3000ActionTag.AttackKnockF)
				{
					if (this.MyStatus.IsCancelToMove)
					{
						float length = MathEx.distanceXZ(this.Owner, this.MyThink.Target);
						if (length >= this.MyThink.BattleDirective.common.DistanceCancelAttack)
						{
							this._IsSupport = true;
						}
						if (this.MyAction.IsPlayerGetInCar)
						{
							this._IsSupport = true;
						}
						if (this._IsSupport)
						{
							this.RequestParam.TagHash = new uint?(Em3000ActionTag.SupportSwingCombo);
							this.RequestParam.CommandID = new uint?(this.commandID);
							this.RequestParam.RotateSpeed = 200f;
							this.requestAction();
						}
					}
					this.updateHoming(200f);
				}
			};
		}
		public override void end()
		{
            base.end();
		}
		public enum Type
		{
			Forward,
			Back
		}

	}
}
