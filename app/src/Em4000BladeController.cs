/*
 * Plays one of five blade motions when a blade type is requested. It uses the Motion component
 * fetched in doAwake.
 */
using System;
using static app.Weapon;
using via;
using via.attribute;
using via.motion;

namespace app
{
	[MenuCategory("Behavior/Enemy/Em4000/")]
	public class Em4000BladeController : DoomsBehavior
	{
		public enum Type
		{
			None = -1,
			Default,
			Slash,
			SlashTry,
			Grapple,
			Pursuit
		}

		/// <summary>
		/// Holds the last request, including None.
		/// </summary>
		private Em4000BladeController.Type requestID;
		private Motion myMotion;

		/// <summary>
		/// Needs doAwake to have run so myMotion is set. The types map to motions as Default 1000,
		/// SlashTry 1001, Grapple 1002, Pursuit 1003 and Slash 1004. None, or a value outside the
		/// enum, leaves the current motion playing.
		/// </summary>
		public void request(Em4000BladeController.Type type)
		{
			this.requestID = type;
			if (this.requestID == Em4000BladeController.Type.None)
			{
				return;
			}
			switch (this.requestID)
			{
			case Em4000BladeController.Type.Default:
				this.myMotion.changeMotionApp(0, 0u, 1000u, 0f, 20f, 1f);
				break;
			case Em4000BladeController.Type.Slash:
				this.myMotion.changeMotionApp(0, 0u, 1004u, 0f, 20f, 1f);
				break;
			case Em4000BladeController.Type.SlashTry:
				this.myMotion.changeMotionApp(0, 0u, 1001u, 0f, 20f, 1f);
				break;
			case Em4000BladeController.Type.Grapple:
				this.myMotion.changeMotionApp(0, 0u, 1002u, 0f, 20f, 1f);
				break;
			case Em4000BladeController.Type.Pursuit:
				this.myMotion.changeMotionApp(0, 0u, 1003u, 0f, 20f, 1f);
				break;
			}
		}

		protected override void doAwake()
		{
			base.doAwake();
			this.myMotion = base.GameObject.getComponent<Motion>();
		}
	}
}
