/*
 * Single-member camera enum; MainCamera is zero and also the default.
 */
namespace app {
    public enum CameraID {
        MainCamera,
    }
}
