using System;
using via;
using app.Command;

namespace app.Em2000.Action
{
	/// <summary>
	/// Sleep of chapter 4-3: one looping motion that lasts until another action is requested
	/// (the Chapter43Sleep goal keeps it while its think order stands).
	/// </summary>
	public class Chapter43Sleep : Base
	{
		public class Tag
		{
			public static readonly uint Sleep = MotionDelegate.makeHash("Chapter43Sleep");
		}

		public override int ID { get { return (int)ActionNo.Chapter43Sleep; } }

		public override bool request(ActionCode actionCode)
		{
			isActionEnd = false;
			IsAutoActionEnd = false;
			return requestAction(MotionGroupIDList.em2000.Chapter43Sleep, commandID, getRotateSpeed());
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			SmoothAnim.setTag(Tag.Sleep, new MotionGroupID[] { MotionGroupIDList.em2000.Chapter43Sleep });
			param.Hashes.Add(Tag.Sleep);
		}
	}
}
