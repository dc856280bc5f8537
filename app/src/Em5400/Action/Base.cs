using via;

namespace app.Em5400.Action
{
	/// <summary>
	/// Base of the Em5400 actions: the enemy's own action controller, think and status, looked up
	/// once at setup, and the flying helpers the move actions share.
	/// </summary>
	public abstract class Base : EnemyCommandActionBase
	{
		protected Em5400ActionController MyAction { get; private set; }
		protected Em5400Think MyThink { get; private set; }
		protected IEm5400Status MyStatus { get; private set; }

		public override void setup(GameObject owner, CommandActionController actionController)
		{
			base.setup(owner, actionController);
			MyAction = owner.getComponent<Em5400ActionController>();
			MyThink = owner.getComponent<Em5400Think>();
			MyStatus = Util.getCharacterStatus<IEm5400Status>(owner);
		}

		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);
			if (Target == null)
			{
				Target = MyThink.Target;
			}
		}

		/// <summary>
		/// Rises or sinks by the MoveUp / MoveDown analog requests, at the think's move speed in
		/// metres per second.
		/// </summary>
		protected void updateVerticalMove()
		{
			float up = 0.0f;
			if (Commander.isRequested(Command.Em5400CommandID.MoveUp))
			{
				up += Commander.getAnalogButtonValue(Command.Em5400CommandID.MoveUp);
			}
			if (Commander.isRequested(Command.Em5400CommandID.MoveDown))
			{
				up -= Commander.getAnalogButtonValue(Command.Em5400CommandID.MoveDown);
			}
			if (up != 0.0f)
			{
				Owner.Transform.Position = Owner.Transform.Position + vec3.AxisY * (up * MyThink.moveSpeed * Application.ElapsedSecond);
			}
		}

		/// <summary>
		/// Faces the target while the status asks for it (IsLookTarget), else the body direction
		/// request when there is one.
		/// </summary>
		protected void updateLook(float rotationSpeed)
		{
			if (MyStatus.IsLookTarget && MyThink.Target != null)
			{
				updateHoming(rotationSpeed);
			}
			else
			{
				updateBodyDirection(Command.CommonID.BodyDirection);
			}
		}

		/// <summary>Switches between flying and ground mode with the controller offset and wings that go with it.</summary>
		protected void changeMode(Em5400Think.Mode mode)
		{
			MyThink.currentMode = mode;
			MyAction.setAdjustOffset(mode);
			if (mode == Em5400Think.Mode.Fly)
			{
				MyAction.requestWingEffect();
			}
			else
			{
				MyAction.finishWingEffect();
			}
		}
	}

	/// <summary>
	/// An Em5400 action that plays its one tag once, turning to the target meanwhile (Appear, the
	/// menaces, the ground idle reaction). Each gives its ID and tag.
	/// </summary>
	public abstract class HomingAction : Base
	{
		protected abstract uint Tag { get; }

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Tag);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag);
			param.Run = (arg) =>
			{
				updateHoming();
			};
		}
	}
}
