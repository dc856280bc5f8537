/*
 * Lists the ways Em4100 can appear. Em4100Order casts the chosen value to int and passes it to
 * Em4100ActionController.onAppear, so each member's number is what the controller receives.
 */
namespace app.Em4100
{
	using app.AI;
	using System;
	using via.attribute;

	[DisplayName("Em4100ThinkAppearSet")]
	public class ThinkAppearSet : AIThinkAppearSet<ThinkAppearSet.Type>
	{
		public enum Type
		{
			Default = 0,
			NoUse_Wall1 = 1,
			NoUse_Wall2 = 2,
			FromWall3_Normal = 3,
			FromWall4_Speedy = 4,
			FromCeil1_Normal = 5,
			FromCeil2_Speedy = 6,
			NoUse_FirstAppear = 7,
			FromLakeL = 8,
			FromLakeR = 9,
			NoUse_Chandelier = 100,
			NoUse_CeilingLoop = 200,
			FromWallLeftLoop = 201,
			FromWallRightLoop = 202,
			Summon = 203
		}
	}
}
