/*
 * Converts each player command name into its numeric ID once, through
 * CommandUpdater.commandNameToId, when the class is first used. The results are kept in static
 * fields, so input code can compare uint IDs rather than strings. Each string must match exactly
 * the name the updater resolves, and the field names simply mirror those strings.
 */
using via;
namespace app.Command {
	public class PlayerCommandID : CommonID {
		public static uint RunTrigger = CommandUpdater.commandNameToId("RunTrigger");
		public static uint Crouch = CommandUpdater.commandNameToId("Crouch");
		public static uint AttackRight = CommandUpdater.commandNameToId("AttackRight");
		public static uint AttackRightOn = CommandUpdater.commandNameToId("AttackRightOn");
		public static uint AimTrigger = CommandUpdater.commandNameToId("AimTrigger");
		public static uint Aim = CommandUpdater.commandNameToId("Aim");
		public static uint Guard = CommandUpdater.commandNameToId("Guard");
		public static uint Reload = CommandUpdater.commandNameToId("Reload");
		public static uint ChangeMode = CommandUpdater.commandNameToId("ChangeMode");
		public static uint Cancel = CommandUpdater.commandNameToId("Cancel");
		public static uint Detonate = CommandUpdater.commandNameToId("Detonate");
		public static uint SwitchHandLight = CommandUpdater.commandNameToId("SwitchHandLight");
		public static uint AttackLeft = CommandUpdater.commandNameToId("AttackLeft");
	}
}
