/*
 * Services from None 0 through Live 4, then Max 5. Ps4, Xbo and Pc are aliases equal to Psn, Live
 * and Steam.
 */
namespace via.network
{
    [via.attribute.NativeType]
    public enum ServiceType : int {
        None = 0,
        Lamm,
        Steam,
        Psn,
        Live,
        Max,
        Ps4 = Psn,
        Xbo = Live,
        Pc = Steam,
    }
}
