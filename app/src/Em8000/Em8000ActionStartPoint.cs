/*
 * Component that exposes an action type, set through data and read through Type; it defaults to
 * None.
 */
using System;
using via;
using via.attribute;

namespace app.Em8000
{
	/// <summary>
	/// [app.Em8000ActionStartPoint]
	/// </summary>
	public class Em8000ActionStartPoint : DoomsBehavior
	{
		public enum ActionType
		{
			None = 0,
			Appear,
			GetScissors
		}

		[DisplayName ("ActionType")]
		[DataMember]
		private ActionType MyType = ActionType.None;

		public ActionType Type
		{
			get
			{
				return MyType;
			}
		}
	}
}
