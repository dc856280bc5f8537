using System;
using app.Command;

namespace app.Em2000.Action
{
	/// <summary>
	/// Battle 4 close-range grapple, with the GrappleBase defaults.
	/// </summary>
	public class Chapter1Battle4CloseRange : GrappleBase
	{
		public override int ID { get { return (int)ActionNo.Chapter1Battle4CloseRange; } }

		public override string GrappleParamName
		{
			get { return GrappleName.Chapter1Battle4_CloseRange; }
		}
	}
}
