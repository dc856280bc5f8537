/*
 * Declares collision enums for body part type, priority level and side.
 */
using via;

namespace app.Collision
{
    /// <summary>
    /// Eight body parts take 0 to 7, and the user slots follow, so UserNN equals NN plus 8, for
    /// example User19 is 27.
    /// </summary>
    public enum PartsType : int
    {
        Default = 0,
        Head = 1,
        Chest = 2,
        Stomach = 3,
        ArmUpper = 4,
        ArmLower = 5,
        LegThigh = 6,
        LegShin = 7,
        User00 = 8,
        User01 = 9,
        User02 = 10,
        User03 = 11,
        User04 = 12,
        User05 = 13,
        User06 = 14,
        User07 = 15,
        User08 = 16,
        User09 = 17,
        User10 = 18,
        User11 = 19,
        User12 = 20,
        User13 = 21,
        User14 = 22,
        User15 = 23,
        User16 = 24,
        User17 = 25,
        User18 = 26,
        User19 = 27,
    }
    /// <summary>
    /// The seven levels run from 0 to 6, with Low at 0, Middle at 3 and High at 6.
    /// </summary>
    public enum PriorityLevel : int
    {
        Priority0_Low = 0,
        Priority1 = 1,
        Priority2 = 2,
        Priority3_Middle = 3,
        Priority4 = 4,
        Priority5 = 5,
        Priority6_High = 6,
    }
    public enum SideType : int
    {
        /// <summary>
        /// None is 0, so default(SideType) picks neither side.
        /// </summary>
        None = 0,
        Right = 1,
        Left = 2,
    }
}
