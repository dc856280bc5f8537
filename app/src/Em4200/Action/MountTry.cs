namespace app.Em4200.Action
{
	/// <summary>
	/// 馬乗り: throws itself onto the target; a hit turns into the grapple through the strike
	/// controller.
	/// </summary>
	public class MountTry : Base
	{
		public override int ID { get { return (int)ActionNo.MountTry; } }
		public override int Category { get { return app.Enemy.Action.Category.Attack; } }

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Em4200ActionTag.MountTry);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4200ActionTag.MountTry);
			param.Run = (arg) =>
			{
				updateHoming();
			};
		}
	}
}
