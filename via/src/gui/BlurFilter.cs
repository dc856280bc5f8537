/*
 * Declares a drawable GUI element whose members are all host-implemented: copyProperties and
 * getRelativePosition are runtime internal calls, and the transform, size, color, sampler and blur
 * scale properties are extern accessors.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.gui {

[NativeType]
public class BlurFilter : DrawableElement {
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void copyProperties( PlayObject obj );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override vec3 getRelativePosition( Control control );
  public extern vec3 Position { get; set; }
  public extern vec3 Rotation { get; set; }
  public extern Size Size { get; set; }
  public extern ControlPoint ControlPoint { get; set; }
  public extern Color Color { get; set; }
  public extern override vec3 GlobalPosition { get; }
  public extern SamplerType SamplerType { get; set; }
  public extern float BlurScale { get; set; }
}

}
