/*
 * Declares a maskable GUI element with transform, size, control point, blend, color and sampler
 * properties; copyProperties and getRelativePosition are internal calls, so their behavior lives
 * in the runtime host.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.gui {

[NativeType]
public class Scale9Grid : MaskableElement {
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void copyProperties( PlayObject obj );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override vec3 getRelativePosition( Control control );
  public extern vec3 Position { get; set; }
  public extern vec3 Rotation { get; set; }
  public extern Size Size { get; set; }
  public extern ControlPoint ControlPoint { get; set; }
  public extern BlendType BlendType { get; set; }
  public extern Color Color { get; set; }
  public extern override vec3 GlobalPosition { get; }
  public extern SamplerType SamplerType { get; set; }
}

}
