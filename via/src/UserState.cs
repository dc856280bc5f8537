/*
 * Invalid is 65535 rather than 0, so default(UserState) reads as Login, and Max (2) counts only
 * Login and Logout.
 */
#pragma warning disable 0109 

namespace via
{
    /// <summary>
    ///     ユーザーのログイン状態
    /// </summary>
    [via.attribute.NativeType]
    public enum UserState : int
    {
        Invalid = 65535,
        Login = 0,
        Logout = 1,
        Max = 2,
    }
} // namespace via
