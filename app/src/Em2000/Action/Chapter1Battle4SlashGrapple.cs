using System;
using app.Command;

namespace app.Em2000.Action
{
	/// <summary>
	/// Battle 4 killing slash grapple: the left entry when the target stands on the owner's left,
	/// otherwise the right one.
	/// </summary>
	public class Chapter1Battle4SlashGrapple : GrappleBase
	{
		public override int ID { get { return (int)ActionNo.Chapter1Battle4SlashGrapple; } }

		public override string GrappleParamName
		{
			get
			{
				if (Target != null && MathEx.isLeftDeg(Owner.Transform, Target.Transform.Position, 180f))
				{
					return GrappleName.Chapter1Battle4_Slash_L_Dead;
				}
				return GrappleName.Chapter1Battle4_Slash_R_Dead;
			}
		}
	}
}
