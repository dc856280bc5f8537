using System;
using via;
using app.Command;

namespace app.Em2000.Action
{
	/// <summary>
	/// Death in battle 4, as in battle 2: the motion stops on its end frame and the action never
	/// ends by itself.
	/// </summary>
	public class Chapter1Battle4Dead : Base
	{
		public class Tag
		{
			public static readonly uint Dead = MotionDelegate.makeHash("Battle4Dead");
		}

		public override int ID { get { return (int)ActionNo.Chapter1Battle4Dead; } }

		public override bool request(ActionCode actionCode)
		{
			isActionEnd = false;
			IsAutoActionEnd = false;
			return requestAction(MotionGroupIDList.em2000.Chapter1Battle4Dead, commandID, getRotateSpeed());
		}

		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);
			this.Motion.Enabled = false;
		}

		public override void end()
		{
			base.end();
			this.Motion.Enabled = true;
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			SmoothAnim.setTag(Tag.Dead, new MotionGroupID[] { MotionGroupIDList.em2000.Chapter1Battle4Dead });
			param.Hashes.Add(Tag.Dead);
		}
	}
}
