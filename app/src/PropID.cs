using via;

namespace app
{
    /// <summary>
    /// Declares prop ids, and its only member, Etc at 0, is the default value.
    /// </summary>
    public enum PropID : int
    {
        Etc = 0,
    }
}
