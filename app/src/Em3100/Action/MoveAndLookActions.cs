using app.Command;

namespace app.Em3100.Action
{
	/// <summary>
	/// Standing idle; any action may follow it.
	/// </summary>
	public class Idle : Base
	{
		public override int ID { get { return (int)ActionNo.Idle; } }
		public override bool isIdleAction { get { return true; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			RequestParam.TagHash = Em3100ActionTag.Idle;
			return requestAction();
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3100ActionTag.Idle);
		}
	}

	/// <summary>
	/// Walk steered by the stick of its command; any action may cut in.
	/// </summary>
	public class Walk : Base
	{
		/// <summary>
		/// Walk variants an order may ask for; only one walk clip is registered
		/// (Em3100ActionTag.Walk), so every variant plays it.
		/// </summary>
		public enum Type
		{
			Normal,
			Char3_2_5,
		}

		private const float RotateSpeed = 100.0f;

		public override int ID { get { return (int)ActionNo.Walk; } }
		public override uint commandID { get { return CommonID.Walk; } }
		public override int Category { get { return 1; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			return requestAction(Em3100ActionTag.Walk, commandID, RotateSpeed);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3100ActionTag.Walk);
			param.Run = (MotionDelegate.HandlerArg arg) =>
			{
				updateMoveDirection(commandID, RotateSpeed);
			};
		}
	}

	/// <summary>
	/// Run steered like the walk, turning faster; any action may cut in.
	/// </summary>
	public class Run : Base
	{
		private const float RotateSpeed = 200.0f;

		public override int ID { get { return (int)ActionNo.Run; } }
		public override uint commandID { get { return CommonID.Run; } }
		public override int Category { get { return 1; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			return requestAction(Em3100ActionTag.Run, commandID, RotateSpeed);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3100ActionTag.Run);
			param.Run = (MotionDelegate.HandlerArg arg) =>
			{
				updateMoveDirection(commandID, RotateSpeed);
			};
		}
	}

	/// <summary>
	/// Pivot turn toward the turn command; moves may cut it short, other actions wait for its end.
	/// </summary>
	public class Turn : Base
	{
		private const float RotateSpeed = 200.0f;

		public override int ID { get { return (int)ActionNo.Turn; } }
		public override uint commandID { get { return EnemyCommonID.Turn; } }

		public override bool isPermitToNext(ActionCode next)
		{
			ActionNo no = (ActionNo)next.No;
			if (no == ActionNo.Walk || no == ActionNo.Run)
			{
				return true;
			}
			return isActionEnd;
		}

		public override bool request(ActionCode actionCode)
		{
			return requestAction(Em3100ActionTag.Turn, commandID, RotateSpeed);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3100ActionTag.Turn);
			param.Run = (MotionDelegate.HandlerArg arg) =>
			{
				updateMoveDirection(commandID, RotateSpeed);
				if (SmoothAnim.isNearlyEndExecuting)
				{
					isActionEnd = true;
				}
			};
		}
	}

	/// <summary>
	/// A one-motion gesture with a left and a right clip: Type 0 plays left, any other type right.
	/// Run and DiscoveryTurn may cut in at once; other actions wait until it nearly ends.
	/// </summary>
	public abstract class LeftRightGesture : Base
	{
		protected abstract uint LeftTag { get; }
		protected abstract uint RightTag { get; }

		public override bool isPermitToNext(ActionCode next)
		{
			ActionNo no = (ActionNo)next.No;
			if (no == ActionNo.Run || no == ActionNo.DiscoveryTurn)
			{
				return true;
			}
			return isActionEnd;
		}

		public override bool request(ActionCode actionCode)
		{
			RequestParam.TagHash = (actionCode.Type == 0) ? LeftTag : RightTag;
			return requestAction();
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(LeftTag);
			param.Hashes.Add(RightTag);
			param.Run = (MotionDelegate.HandlerArg arg) =>
			{
				if (SmoothAnim.isNearlyEndExecuting)
				{
					isActionEnd = true;
				}
			};
		}
	}

	public class OverLook : LeftRightGesture
	{
		public override int ID { get { return (int)ActionNo.OverLook; } }
		public override uint commandID { get { return Em3100CommandID.OverLook; } }
		protected override uint LeftTag { get { return Em3100ActionTag.OverLook_L; } }
		protected override uint RightTag { get { return Em3100ActionTag.OverLook_R; } }
	}

	public class WalkOverLook : LeftRightGesture
	{
		public override int ID { get { return (int)ActionNo.WalkOverLook; } }
		public override uint commandID { get { return Em3100CommandID.WalkOverLook; } }
		protected override uint LeftTag { get { return Em3100ActionTag.WalkOverLook_L; } }
		protected override uint RightTag { get { return Em3100ActionTag.WalkOverLook_R; } }
	}

	public class WalkLookBack : LeftRightGesture
	{
		public override int ID { get { return (int)ActionNo.WalkLookBack; } }
		public override uint commandID { get { return Em3100CommandID.WalkLookBack; } }
		protected override uint LeftTag { get { return Em3100ActionTag.WalkLookBack_L; } }
		protected override uint RightTag { get { return Em3100ActionTag.WalkLookBack_R; } }
	}

	/// <summary>
	/// Looks back while walking and turns round; one clip, so the type is not read.
	/// </summary>
	public class WalkLookBackTurn : Base
	{
		public override int ID { get { return (int)ActionNo.WalkLookBackTurn; } }

		public override bool isPermitToNext(ActionCode next)
		{
			ActionNo no = (ActionNo)next.No;
			if (no == ActionNo.Run || no == ActionNo.DiscoveryTurn)
			{
				return true;
			}
			return isActionEnd;
		}

		public override bool request(ActionCode actionCode)
		{
			RequestParam.TagHash = Em3100ActionTag.WalkLookBackTurn;
			return requestAction();
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3100ActionTag.WalkLookBackTurn);
			param.Run = (MotionDelegate.HandlerArg arg) =>
			{
				if (SmoothAnim.isNearlyEndExecuting)
				{
					isActionEnd = true;
				}
			};
		}
	}
}
