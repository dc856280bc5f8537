using via;

namespace app.Em5520.Action
{
	/// <summary>
	/// Breaking off to be put away: flies away from the target (straight on when there is none)
	/// for a time drawn from the directive's suspend MoveTimeRange, then reports the suspend as
	/// completed.
	/// </summary>
	public class Suspend : Base
	{
		public static readonly uint Tag = MotionDelegate.makeHash("Suspend");

		private TinyTimer MoveTimer = new TinyTimer();

		public override int ID { get { return (int)ActionNo.Suspend; } }

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			Em5520Directive directive = MyThink.CurrentDirective;
			float time = directive != null ? Util.getRandF(directive.MySuspendParam.MoveTimeRange.x, directive.MySuspendParam.MoveTimeRange.y) : 0.0f;
			MoveTimer.set(time, false, TinyTimer.Mode.Up);
			return requestEasyAction(Tag);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag);
			param.Run = (arg) =>
			{
				vec3 away = Owner.Transform.AxisZ;
				if (MyThink.Target != null)
				{
					away = MathEx.normalize(Owner.Transform.Position - MyThink.Target.Transform.Position);
				}
				Owner.Transform.Position = Owner.Transform.Position + away * (moveSpeed() * Application.ElapsedSecond);
				if (MoveTimer.checkUpdate())
				{
					MyAction.IsCompletedSuspend = true;
					isActionEnd = true;
				}
			};
		}
	}
}
