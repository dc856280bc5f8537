/*
 * Declares this enemy's command IDs on top of those inherited from EnemyCommonID. Each static
 * readonly field is filled once, at type initialization, with CommandUpdater.commandNameToId of
 * its name string, so later checks compare plain uints.
 */
using via;

namespace app.Command
{
	public class Em4200CommandID : EnemyCommonID
	{
		public static readonly uint Dead = CommandUpdater.commandNameToId( "Dead" );
		public static readonly uint LostParts = CommandUpdater.commandNameToId( "LostParts" );
		public static readonly uint BlownAway = CommandUpdater.commandNameToId( "BlownAway" );
		public static readonly uint ChanceCounter = CommandUpdater.commandNameToId( "ChanceCounter" );
		public static readonly uint Climb = CommandUpdater.commandNameToId( "Climb" );
		public static readonly uint Rush = CommandUpdater.commandNameToId( "Rush" );
		public static readonly uint Splash = CommandUpdater.commandNameToId( "Splash" );
		public static readonly uint Breath = CommandUpdater.commandNameToId( "Breath" );
	}
}
