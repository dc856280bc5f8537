/*
 * User slots: User0 to User15 are 0 to 15, and Reserved and Max follow at 16 and 17. System,
 * Invalid, Merged and DefaultUser sit above Max at 18 to 21, so Max is not the largest value.
 */
#pragma warning disable 0109 

namespace via
{
    /// <summary>
    ///     ユーザーインデックス
    /// </summary>
    [via.attribute.NativeType]
    public enum UserIndex : int
    {
        User0 = 0,
        User1 = 1,
        User2 = 2,
        User3 = 3,
        User4 = 4,
        User5 = 5,
        User6 = 6,
        User7 = 7,
        User8 = 8,
        User9 = 9,
        User10 = 10,
        User11 = 11,
        User12 = 12,
        User13 = 13,
        User14 = 14,
        User15 = 15,
        Reserved = 16,
        Max = 17,
        System = 18,
        Invalid = 19,
        Merged = 20,
        DefaultUser = 21,
        /// <summary>
        /// FIRST, First and Index0 all equal User0 (0), so ToString on 0 may return any one of
        /// these names.
        /// </summary>
        FIRST = User0,
        First = User0,
        Index0 = User0,
    }
} // namespace via
