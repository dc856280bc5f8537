using System;
using app.Command;

namespace app.Em2000.Action
{
	/// <summary>
	/// Battle 4 stab grapple, with the GrappleBase defaults.
	/// </summary>
	public class Chapter1Battle4StabGrapple : GrappleBase
	{
		public override int ID { get { return (int)ActionNo.Chapter1Battle4StabGrapple; } }

		public override string GrappleParamName
		{
			get { return GrappleName.Chapter1Battle4_Stab; }
		}
	}
}
