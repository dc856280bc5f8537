namespace app.Em4200.Action
{
	/// <summary>
	/// 待機 for direct actions (Type Direct) or inside the elevator (Type Elevator): held until
	/// another action takes over (the controller's default Idle request, made every frame, only
	/// once it ends); in the elevator the creature is let out (LeaveElevator) once the player comes
	/// within the directive's leaveElevatorDistance.
	/// </summary>
	public class Wait : Base
	{
		public enum Type
		{
			Direct,
			Elevator,
		}

		private Type type;

		public override int ID { get { return (int)ActionNo.Wait; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return isActionEnd || next.No != ActionController.idleAction?.ID;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			type = actionCode.Type == (int)Type.Elevator ? Type.Elevator : Type.Direct;
			return requestEasyAction(Em4200ActionTag.Wait);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4200ActionTag.Wait);
			param.Hashes.Add(Em4200ActionTag.LeaveElevator);

			param.Run = (arg) =>
			{
				if (arg.TagHash == Em4200ActionTag.LeaveElevator)
				{
					if (MotionMgr.isMotionEnd(arg.LayerIndex))
					{
						isActionEnd = true;
					}
					return;
				}
				if (type == Type.Elevator)
				{
					via.GameObject player = GameManager.getPlayer();
					if (player != null && MathEx.distanceSq(player.Transform.Position, Owner.Transform.Position) <= MathEx.sq(myThink.battleDirective.basic.leaveElevatorDistance))
					{
						requestEasyAction(Em4200ActionTag.LeaveElevator);
					}
				}
			};
		}
	}
}
