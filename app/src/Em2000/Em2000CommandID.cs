/*
 * Exposes Em2000's command IDs as static readonly fields. Each is computed from its name string
 * before the class's fields are first used and never changes afterwards. The class derives from
 * EnemyCommonID, so one type name reaches both the shared IDs and these. Because every value is a
 * hash of a string, a misspelled name still compiles and yields an ID that matches no command.
 */
namespace app.Command
{
	/// <summary>
	/// Em2000 commands added on top of the shared enemy command set; each ID is the hash of the
	/// command name, which must match the name in the command info sets.
	/// </summary>
	public class Em2000CommandID : EnemyCommonID
	{
		/// <summary>
		/// The fields are in alphabetical order, not ActionNo order. The hashed IDs bear no
		/// relation to ActionNo's small integers, so the two sets cannot be cast into each other.
		/// </summary>
		public static readonly uint Chapter1Battle1Crawl = CommandUpdater.commandNameToId("Chapter1Battle1Crawl");
		public static readonly uint Chapter1Battle1Finish = CommandUpdater.commandNameToId("Chapter1Battle1Finish");
		public static readonly uint Chapter1Battle1Idle = CommandUpdater.commandNameToId("Chapter1Battle1Idle");
		public static readonly uint Chapter1Battle1Mount = CommandUpdater.commandNameToId("Chapter1Battle1Mount");
		public static readonly uint Chapter1Battle1Run = CommandUpdater.commandNameToId("Chapter1Battle1Run");
		public static readonly uint Chapter1Battle1ThrowStairs = CommandUpdater.commandNameToId("Chapter1Battle1ThrowStairs");
		public static readonly uint Chapter1Battle2Attack = CommandUpdater.commandNameToId("Chapter1Battle2Attack");
		public static readonly uint Chapter1Battle2CloserFast = CommandUpdater.commandNameToId("Chapter1Battle2CloserFast");
		public static readonly uint Chapter1Battle2CloserSlow = CommandUpdater.commandNameToId("Chapter1Battle2CloserSlow");
		public static readonly uint Chapter1Battle2Counter = CommandUpdater.commandNameToId("Chapter1Battle2Counter");
		public static readonly uint Chapter1Battle2Damage = CommandUpdater.commandNameToId("Chapter1Battle2Damage");
		public static readonly uint Chapter1Battle2Dead = CommandUpdater.commandNameToId("Chapter1Battle2Dead");
		public static readonly uint Chapter1Battle2KnifeRush = CommandUpdater.commandNameToId("Chapter1Battle2KnifeRush");
		public static readonly uint Chapter1Battle2KnifeStab = CommandUpdater.commandNameToId("Chapter1Battle2KnifeStab");
		public static readonly uint Chapter1Battle2Throw = CommandUpdater.commandNameToId("Chapter1Battle2Throw");
		public static readonly uint Chapter1Battle4Damage = CommandUpdater.commandNameToId("Chapter1Battle4Damage");
		public static readonly uint Chapter1Battle4DestroyObject = CommandUpdater.commandNameToId("Chapter1Battle4DestroyObject");
		public static readonly uint Chapter1Battle4MountRun = CommandUpdater.commandNameToId("Chapter1Battle4MountRun");
		public static readonly uint Chapter1Battle4RunAttack = CommandUpdater.commandNameToId("Chapter1Battle4RunAttack");
		/// <summary>
		/// Chapter1Battle4RunStrafe has no matching ActionNo member; ActionNo has only
		/// Chapter1Battle4WalkStrafe and Chapter1Battle4Run.
		/// </summary>
		public static readonly uint Chapter1Battle4RunStrafe = CommandUpdater.commandNameToId("Chapter1Battle4RunStrafe");
		public static readonly uint Chapter1Battle4SlashAttack = CommandUpdater.commandNameToId("Chapter1Battle4SlashAttack");
		public static readonly uint Chapter1Battle4StabAttack = CommandUpdater.commandNameToId("Chapter1Battle4StabAttack");
		public static readonly uint Chapter1Battle4WalkStrafe = CommandUpdater.commandNameToId("Chapter1Battle4WalkStrafe");
		/// <summary>
		/// Idle is hashed from the bare name with no chapter prefix, so it matches only a command
		/// named exactly Idle.
		/// </summary>
		public static readonly uint Idle = CommandUpdater.commandNameToId("Idle");
	}
}
