/*
 * Declares the shared integer enums for AI attack permits, permit results, common think orders and
 * states, and extra link ends and directions, plus an interface whose three methods take a string,
 * clear it and return a string.
 */
using via;

namespace app.AI
{
    public enum AttackPermitGroup : int
    {
        Group0 = 0,
        Group1 = 1,
        Group2 = 2,
        Group3 = 3,
        Group4 = 4,
        Group5 = 5,
    }
    public enum AttackPermitReturnReason : int
    {
        Hitted = 0,
        NotHitted = 1,
        Canceled = 2,
        Damaged = 3,
        Died = 4,
    }
    public enum CommonThinkOrder : int
    {
        None = 0,
        Wait = 1,
        Goto = 2,
    }
    /// <summary>
    /// CommonThinkState names only None, so any other int cast to it has no named member.
    /// </summary>
    public enum CommonThinkState : int
    {
        None = 0,
    }
    public enum DynamicExtraLinkTargetID : int
    {
        A = 0,
        B = 1,
    }
    public enum ExtraLinkType : int
    {
        TwoWay = 0,
        OneWay_AtoB = 1,
        OneWay_BtoA = 2,
    }
    /// <summary>
    /// Only the contract is shown: one method takes a data name, one takes nothing and returns
    /// nothing, and one returns a string.
    /// </summary>
    public interface IMansionAISetController
    {
        void reserveNextDynamicData(string dataName );
        void clearNextDynamicData();
        string getReservedNextDynamicData();
    }
}
