namespace app.Em4000.Action
{
	/// <summary>
	/// Standing wait (ActionManager.ActionAlias.Idle). With a target it turns on the spot toward it
	/// once it lies more than 45 degrees off the facing; Type 1 is the wait after losing the target.
	/// Any action may follow.
	/// </summary>
	public class Idle : Base
	{
		private const float TurnStartAngle = 45.0f;

		public override int ID { get { return (int)ActionManager.ActionAlias.Idle; } }
		public override bool isIdleAction { get { return true; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return requestEasyAction(isTargetAside() ? Em4000ActionTag.IdleTurn : Em4000ActionTag.Idle);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4000ActionTag.Idle);
			param.Hashes.Add(Em4000ActionTag.IdleTurn);
			param.Run = (arg) =>
			{
				if (arg.TagHash == Em4000ActionTag.IdleTurn)
				{
					updateHoming();
					if (MotionMgr.isMotionEnd(arg.LayerIndex))
					{
						requestEasyAction(Em4000ActionTag.Idle);
					}
				}
				else if (isTargetAside())
				{
					requestEasyAction(Em4000ActionTag.IdleTurn);
				}
			};
		}

		private bool isTargetAside()
		{
			if (myThink.Target == null)
			{
				return false;
			}
			float angle = MathEx.xzAngleDeg(myThink.Target.Transform.Position - Owner.Transform.Position) - MathEx.xzAngleDeg(Owner.Transform.AxisZ);
			return via.math.abs(MathEx.normalizeDeg(angle)) > TurnStartAngle;
		}
	}
}
