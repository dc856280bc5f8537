using System;
using app.Command;

namespace app.Em2000.Action
{
	/// <summary>
	/// Battle 4 finishing grapple. No battle 4 finish entry is named, so it plays the battle 1
	/// finish entry, with the GrappleBase defaults.
	/// </summary>
	public class Chapter1Battle4Finish : GrappleBase
	{
		public override int ID { get { return (int)ActionNo.Chapter1Battle4Finish; } }

		public override string GrappleParamName
		{
			get { return GrappleName.Chapter1Battle1_Finish; }
		}
	}
}
