/*
 * Declares a native Rect subtype that only overrides copyProperties, as an internal call.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.gui {

[NativeType]
public class StereoTexture : Rect {
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void copyProperties( PlayObject obj );
}

}
