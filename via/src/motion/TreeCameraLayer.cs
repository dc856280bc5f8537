/*
 * A native-backed TreeLayer subtype with no members of its own; MotionCamera's Layer list holds
 * these.
 */
namespace via.motion {
    [via.attribute.NativeType]
    public class TreeCameraLayer : TreeLayer {
    }
}
