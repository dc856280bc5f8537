namespace app.Em4000.Action
{
	/// <summary>
	/// 擬態: lying or leaning as a corpse, in the pose of the appear type (ThinkAppearSet.MimicryDict,
	/// given to the motion as iMimicryType). Held until another action takes over; the
	/// controller's default Idle request, made every frame nothing else applies, only once it ends.
	/// </summary>
	public class Mimicry : Base
	{
		public override int ID { get { return (int)ActionNo.Mimicry; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return isActionEnd || next.No != ActionController.idleAction?.ID;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			ThinkAppearSet.MimicryType type;
			if (ThinkAppearSet.MimicryDict.TryGetValue(myActionController.battleCondition.appearType, out type))
			{
				MotionMgr.setIntegerToMotionVariable(Em4000MotionHash.iMimicryType, (int)type);
			}
			return requestEasyAction(Em4000ActionTag.Mimicry);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4000ActionTag.Mimicry);
			param.Enter = (arg) =>
			{
				enemyActionController.setPushBackNormal(false);
			};
		}
	}
}
