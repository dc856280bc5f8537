/*
 * Country codes: None 0, Japan 1, Other 2, with MaxNum 3 ending the list.
 */
namespace via.network
{
    [via.attribute.NativeType]
    public enum Country : int {
        None = 0,
        Japan,
        Other,
        MaxNum,
    }
}
