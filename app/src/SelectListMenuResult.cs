using via;

namespace app
{
    /// <summary>
    /// Declares the select list menu results, with None at 0, so an unset result means neither
    /// Decide nor Cancel.
    /// </summary>
    public enum SelectListMenuResult : int
    {
        None = 0,
        Decide = 1,
        Cancel = 2,
    }
}
