/*
 * Declares eight execution groups numbered 0 to 7, and the expression reference kinds
 * LocalUserData 0, GlobalUserData 1 and Direct 2.
 */
namespace via.fsm
{
    [via.attribute.NativeType]
    public enum ExecGroup
    {
        ExecGroup_00 = 0,
        ExecGroup_01,
        ExecGroup_02,
        ExecGroup_03,
        ExecGroup_04,
        ExecGroup_05,
        ExecGroup_06,
        ExecGroup_07,
    }

    [via.attribute.NativeType]
    public enum ExpressionReferenceType
    {
        LocalUserData = 0,
        GlobalUserData,
        Direct,
    }
}
