/*
 * Maps each Em3000 command name to a uint ID and keeps it in a static readonly field. The ID is
 * computed once, on first use of the class, by passing the name string to
 * CommandUpdater.commandNameToId. Deriving from EnemyCommonID lets callers reach the shared enemy
 * IDs and these extra ones through one type.
 */
namespace app.Command
{
	/// <summary>
	/// Em3000 commands added on top of the shared enemy command set; each ID is the hash of the
	/// command name, which must match the name in the command info sets.
	/// </summary>
	public class Em3000CommandID : EnemyCommonID
	{
		/// <summary>
		/// The fields are in alphabetical order by name. The order has no effect, since each value
		/// depends only on its own string.
		/// </summary>
		public static readonly uint Appear = CommandUpdater.commandNameToId("Appear");
		public static readonly uint AttackBack = CommandUpdater.commandNameToId("AttackBack");
		public static readonly uint AttackKnock = CommandUpdater.commandNameToId("AttackKnock");
		public static readonly uint AttackRush = CommandUpdater.commandNameToId("AttackRush");
		public static readonly uint AttackToGrapple = CommandUpdater.commandNameToId("AttackToGrapple");
		public static readonly uint Branch = CommandUpdater.commandNameToId("Branch");
		public static readonly uint Damage = CommandUpdater.commandNameToId("Damage");
		/// <summary>
		/// The Em8000-prefixed names are hashed the same way as the others. Only the string decides
		/// the ID, so these are separate entries from the unprefixed Attack, Branch, Damage and
		/// Walk-style commands.
		/// </summary>
		public static readonly uint Em8000Attack = CommandUpdater.commandNameToId("Em8000Attack");
		public static readonly uint Em8000Branch = CommandUpdater.commandNameToId("Em8000Branch");
		public static readonly uint Em8000Damage = CommandUpdater.commandNameToId("Em8000Damage");
		public static readonly uint Em8000Walk = CommandUpdater.commandNameToId("Em8000Walk");
		public static readonly uint GetDown = CommandUpdater.commandNameToId("GetDown");
		public static readonly uint GetWeapon = CommandUpdater.commandNameToId("GetWeapon");
		public static readonly uint Idle = CommandUpdater.commandNameToId("Idle");
		public static readonly uint IdleBattle = CommandUpdater.commandNameToId("IdleBattle");
		public static readonly uint OpenDoor = CommandUpdater.commandNameToId("OpenDoor");
		public static readonly uint Provoke = CommandUpdater.commandNameToId("Provoke");
		public static readonly uint Rest = CommandUpdater.commandNameToId("Rest");
		public static readonly uint StepIn = CommandUpdater.commandNameToId("StepIn");
		public static readonly uint TurnAttack = CommandUpdater.commandNameToId("TurnAttack");
		public static readonly uint TurnForWander = CommandUpdater.commandNameToId("TurnForWander");
		public static readonly uint Zigzag = CommandUpdater.commandNameToId("Zigzag");
	}
}
