/*
 * Holds the em3600 command IDs. Each static field stores the uint that
 * CommandUpdater.commandNameToId returns for a string spelled like the field's name. The values
 * are computed once, in declaration order, while the class's static fields initialize.
 */
namespace app.Command
{
    /// <summary>
    /// Extends EnemyCommonID, so any static IDs declared there can also be reached as
    /// Em3600CommandID.X. A field added here with the same name as an inherited one would hide it.
    /// </summary>
    public class Em3600CommandID : EnemyCommonID
    {
        /// <summary>
        /// The string argument is the only input to each ID. Renaming a field leaves its value
        /// unchanged, but editing the string changes the number every user of the field receives.
        /// </summary>
        public static readonly uint PoseChange = CommandUpdater.commandNameToId("PoseChange");
        public static readonly uint TwoLegMove = CommandUpdater.commandNameToId("TwoLegMove");
        public static readonly uint TwoLegStrafeMove = CommandUpdater.commandNameToId("TwoLegStrafeMove");
        /// <summary>
        /// TwoLegMoveBack and several other names here also appear in Em3600ActionTag. That class
        /// builds its values with MotionDelegate.makeHash, a different function, so equal names in
        /// the two classes need not give equal numbers.
        /// </summary>
        public static readonly uint TwoLegMoveBack = CommandUpdater.commandNameToId("TwoLegMoveBack");
        public static readonly uint FourLegMove = CommandUpdater.commandNameToId("FourLegMove");
        public static readonly uint FourLegMoveLeft = CommandUpdater.commandNameToId("FourLegMoveLeft");
        public static readonly uint FourLegMoveRight = CommandUpdater.commandNameToId("FourLegMoveRight");
        public static readonly uint FourLegRevMove = CommandUpdater.commandNameToId("FourLegRevMove");
        public static readonly uint Damage = CommandUpdater.commandNameToId("Damage");
        public static readonly uint Dead = CommandUpdater.commandNameToId("Dead");
        public static readonly uint Climb = CommandUpdater.commandNameToId("Climb");
        public static readonly uint Descend = CommandUpdater.commandNameToId("Descend");
        public static readonly uint Hide = CommandUpdater.commandNameToId("Hide");
        public static readonly uint Appear = CommandUpdater.commandNameToId("Appear");
        public static readonly uint Sneak = CommandUpdater.commandNameToId("Sneak");
        public static readonly uint SneakDamage = CommandUpdater.commandNameToId("SneakDamage");
        public static readonly uint SneakEnd = CommandUpdater.commandNameToId("SneakEnd");
        public static readonly uint GrappleAttack = CommandUpdater.commandNameToId("GrappleAttack");
        public static readonly uint ComboAttack = CommandUpdater.commandNameToId("ComboAttack");
        public static readonly uint WallUp = CommandUpdater.commandNameToId("WallUp");
        public static readonly uint WallDown = CommandUpdater.commandNameToId("WallDown");
        public static readonly uint WallUpBlend = CommandUpdater.commandNameToId("WallUpBlend");
        public static readonly uint WallDownBlend = CommandUpdater.commandNameToId("WallDownBlend");
        public static readonly uint Jump = CommandUpdater.commandNameToId("Jump");
        public static readonly uint Generate = CommandUpdater.commandNameToId("Generate");
        public static readonly uint WallAttack = CommandUpdater.commandNameToId("WallAttack");
        public static readonly uint Step = CommandUpdater.commandNameToId("Step");
        public static readonly uint DoorOpen = CommandUpdater.commandNameToId("DoorOpen");
        public static readonly uint Fall = CommandUpdater.commandNameToId("Fall");
        public static readonly uint ExMove = CommandUpdater.commandNameToId("ExMove");
        public static readonly uint TwoLegJumpOff = CommandUpdater.commandNameToId("TwoLegJumpOff");
    }
}
