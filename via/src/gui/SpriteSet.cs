/*
 * Declares a maskable GUI element that holds sprites: addSprite and removeSprite change the set,
 * and getHitSprite takes a screen point and returns a Sprite. Its transform, blend and sampler
 * properties are declared on the set itself.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.gui {

[NativeType]
public class SpriteSet : MaskableElement {
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void addSprite( Sprite sprite );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void copyProperties( PlayObject obj );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern Sprite getHitSprite( Point screenPos );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override vec3 getRelativePosition( Control control );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void removeSprite( Sprite sprite );
  public extern vec3 Position { get; set; }
  public extern vec3 Rotation { get; set; }
  public extern BlendType BlendType { get; set; }
  public extern override vec3 GlobalPosition { get; }
  public extern SamplerType SamplerType { get; set; }
}

}
