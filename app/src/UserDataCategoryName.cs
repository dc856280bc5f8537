using via;

namespace app
{
    /// <summary>
    /// Holds one user-data category name, Root, the only one declared.
    /// </summary>
    public static class UserDataCategoryName
    {
        public const string Root = "";
    }
}
