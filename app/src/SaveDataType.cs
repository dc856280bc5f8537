using via;

namespace app
{
    /// <summary>
    /// Declares the save data kinds, with Optional at 0 as the default value.
    /// </summary>
    public enum SaveDataType : int
    {
        Optional = 0,
        Auto = 1,
    }
}
