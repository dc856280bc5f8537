namespace app.Em5400.Action
{
	/// <summary>
	/// Crawling out of a nest on spawn: small, middle or large (Type = the controller's
	/// GenerateType), or the plain one. The small one is spawned without movement adjust, which
	/// comes back once it is out.
	/// </summary>
	public class Generate : Base
	{
		public enum Type
		{
			S,
			M,
			L,
			Normal,
		}

		public override int ID { get { return (int)ActionNo.Generate; } }

		public override bool request(ActionCode actionCode)
		{
			switch ((Type)actionCode.Type)
			{
				case Type.S:
					return requestEasyAction(Em5400ActionTag.GenerateS);
				case Type.M:
					return requestEasyAction(Em5400ActionTag.GenerateM);
				case Type.L:
					return requestEasyAction(Em5400ActionTag.GenerateL);
				default:
					return requestEasyAction(Em5400ActionTag.Generate);
			}
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em5400ActionTag.Generate);
			param.Hashes.Add(Em5400ActionTag.GenerateS);
			param.Hashes.Add(Em5400ActionTag.GenerateM);
			param.Hashes.Add(Em5400ActionTag.GenerateL);
			param.Exit = (arg) =>
			{
				enemyActionController.movementController.IsAdjust = true;
			};
		}
	}
}
