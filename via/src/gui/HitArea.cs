/*
 * Declares a native GUI element with position, rotation, size, control point and hit shape
 * properties; its property copying and relative position lookup are runtime internal calls.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.gui {

[NativeType]
public class HitArea : Element {
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void copyProperties( PlayObject obj );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override vec3 getRelativePosition( Control control );
  public extern vec3 Position { get; set; }
  public extern vec3 Rotation { get; set; }
  public extern Size Size { get; set; }
  public extern ControlPoint ControlPoint { get; set; }
  public extern HitAreaShape Shape { get; set; }
  public extern override vec3 GlobalPosition { get; }
}

}
