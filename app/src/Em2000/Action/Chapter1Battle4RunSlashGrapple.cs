using System;
using app.Command;

namespace app.Em2000.Action
{
	/// <summary>
	/// Battle 4 run-slash grapple; the action code's type picks the guarded or the hit entry.
	/// </summary>
	public class Chapter1Battle4RunSlashGrapple : GrappleBase
	{
		public enum Type : int
		{
			Guard,
			Hit,
		}

		private Type SlashType;

		public override int ID { get { return (int)ActionNo.Chapter1Battle4RunSlashGrapple; } }

		public override string GrappleParamName
		{
			get
			{
				if (SlashType == Type.Hit)
				{
					return GrappleName.Chapter1Battle4_RunSlash_Hit;
				}
				return GrappleName.Chapter1Battle4_RunSlash_Guard;
			}
		}

		public override bool request(ActionCode actionCode)
		{
			SlashType = (Type)actionCode.Type;
			return base.request(actionCode);
		}
	}
}
