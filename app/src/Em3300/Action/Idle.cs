namespace app.Em3300.Action
{
	/// <summary>
	/// Standing idle, the only action of Em3300: the shared enemy idle, registering its tag.
	/// </summary>
	public class Idle : EnemyIdleAction
	{
		public override bool isIdleAction { get { return true; } }

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag);
		}
	}
}
