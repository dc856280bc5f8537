using via;

namespace app
{
    /// <summary>
    /// Declares the prop categories, with Door at 0 as the default value.
    /// </summary>
    public enum PropCategory : int
    {
        Door = 0,
        Etc = 1,
    }
}
