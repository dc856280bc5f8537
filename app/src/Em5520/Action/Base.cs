using via;

namespace app.Em5520.Action
{
	/// <summary>
	/// Base of the Em5520 actions: the swarm's action controller, think and status, looked up once
	/// at setup, and the flight along the Move request that its moving actions share. Those play the
	/// motion state of their tag's name, as no motion group list names the swarm's motions.
	/// </summary>
	public abstract class Base : EnemyCommandActionBase
	{
		protected Em5520ActionController MyAction { get; private set; }
		protected Em5520Think MyThink { get; private set; }
		protected IEm5520Status MyStatus { get; private set; }

		public override void setup(GameObject owner, CommandActionController actionController)
		{
			base.setup(owner, actionController);
			MyAction = owner.getComponent<Em5520ActionController>();
			MyThink = owner.getComponent<Em5520Think>();
			MyStatus = Util.getInterface<IEm5520Status>(owner);
		}

		/// <summary>
		/// Flies along the Move request (its stick angle is local to the body) and up or down by
		/// MoveUp / MoveDown, at the directive's default speed slowed by the damage rate. False when
		/// nothing requests a move.
		/// </summary>
		protected bool updateFlight()
		{
			bool isMove = Commander.isRequested(Command.EnemyCommonID.Move);
			vec3 velocity = vec3.Zero;
			if (isMove)
			{
				float rad = via.math.deg2rad(Commander.getStickDirection(Command.EnemyCommonID.Move));
				float value = Commander.getStickValue(Command.EnemyCommonID.Move);
				velocity = new vec3(via.math.sin(rad) * value, 0.0f, via.math.cos(rad) * value);
			}
			if (Commander.isRequested(Command.Em5520CommandID.MoveUp))
			{
				velocity.y += Commander.getAnalogButtonValue(Command.Em5520CommandID.MoveUp);
			}
			if (Commander.isRequested(Command.Em5520CommandID.MoveDown))
			{
				velocity.y -= Commander.getAnalogButtonValue(Command.Em5520CommandID.MoveDown);
			}
			float speed = moveSpeed();
			Owner.Transform.Position = Owner.Transform.Position + velocity * (speed * Application.ElapsedSecond);
			return isMove;
		}

		protected float moveSpeed()
		{
			Em5520Directive directive = MyThink.CurrentDirective;
			float speed = directive != null ? directive.MyMoveParam.DefaultSpeed : 1.0f;
			return speed * MyAction.getDamageSpeedRate();
		}
	}
}
