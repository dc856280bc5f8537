/*
 * Exposes a native component's output settings as extern properties: background colour, screen
 * region, image quality, horizontal scale, interleaving and distortion type.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render {
    [NativeType]
    public class RenderOutput : Component {
        public extern vec3 BackgroundColor { get; set; }
        public extern Rect Region { get; set; }
        public extern float ImageQuality { get; set; }
        public extern float HorizontalScreenScale { get; set; }
        public extern bool Interleave { get; set; }
        public extern DistortionType DistortionType { get; set; }
    }
}
