namespace app.Em5400.Action
{
	/// <summary>
	/// Death. Burnt (Type 0, fire damage) it drops to the ground burning; otherwise (Type 1) it
	/// scatters. DeadSelect leaves the choice to the controller's DeadType. Eyes and glow parts go
	/// out, and the body is finished when the motion has played through.
	/// </summary>
	public class Dead : Base
	{
		public enum Type
		{
			Burn,
			Disperse,
			DeadSelect,
		}

		/// <summary>Mesh parts that the dead body hides.</summary>
		public enum PartsID
		{
			Eye,
			EyeBack,
			Effect,
		}

		public override int ID { get { return (int)ActionNo.Dead; } }
		public override int Category { get { return 3; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return false;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			Type type = (Type)actionCode.Type;
			if (type == Type.DeadSelect)
			{
				type = MyAction.DeadType == (int)Type.Burn ? Type.Burn : Type.Disperse;
			}
			if (type == Type.Burn)
			{
				return requestEasyAction(MyStatus.IsFly ? Em5400ActionTag.FallDead : Em5400ActionTag.GroundDead);
			}
			return requestEasyAction(Em5400ActionTag.DisperseDead);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em5400ActionTag.FallDead);
			param.Hashes.Add(Em5400ActionTag.GroundDead);
			param.Hashes.Add(Em5400ActionTag.DisperseDead);
			param.Enter = (arg) =>
			{
				MyAction.setDeadParts();
				MyAction.finishWingEffect();
				if (arg.TagHash == Em5400ActionTag.DisperseDead)
				{
					MyAction.requestDisperseEffect();
				}
				else
				{
					MyAction.requestBurnDeathEffect();
					// a burnt body falls: the ground mode turns gravity back on
					MyThink.currentMode = Em5400Think.Mode.Ground;
				}
			};
			param.Run = (arg) =>
			{
				if (MotionMgr.isMotionEnd(arg.LayerIndex))
				{
					enemyActionController.finishDead(true, true);
				}
			};
		}
	}
}
