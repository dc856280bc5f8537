/*
 * Component that exposes a target type, set through data and read through Type; it defaults to
 * None.
 */
using System;
using via;
using via.attribute;

namespace app.Em8000
{
	/// <summary>
	/// [app.Em8000ActionTargetPoint]
	/// </summary>
	public class Em8000ActionTargetPoint : DoomsBehavior
	{
		public enum TargetType
		{
			None = 0,
			GetScissors
		}

		[DataMember]
		[DisplayName ("TargetType")]
		private TargetType MyType = TargetType.None;

		public TargetType Type
		{
			get
			{
				return MyType;
			}
		}
	}
}
