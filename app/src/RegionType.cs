using via;

namespace app
{
    /// <summary>
    /// Declares region types, with Unknown at 0, so an unset RegionType reads as Unknown.
    /// </summary>
    public enum RegionType : int
    {
        Unknown = 0,
        Japan = 1,
        USA = 2,
        Europe = 3,
        Asia = 4,
    }
}
