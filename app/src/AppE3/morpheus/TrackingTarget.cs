/*
 * Int enums: two Dualshock4 indices, and tracking targets where Unknown is zero.
 */
namespace AppE3.morpheus {
    public enum Dualshock4Target : int {
        Index0 = 0,
        Index1 = 1,
    };

    public enum TrackingTarget : int {
        Unknown = 0,
        HMD = 1,
        DUALSHOCK4_0 = 2,
        DUALSHOCK4_1 = 3,
    };
}
