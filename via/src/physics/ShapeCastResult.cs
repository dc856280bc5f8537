/*
 * Holds contact data read by index with getContactPoint and getContactCollidable, a
 * NumContactPoints count, a Finished flag, and clear.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.physics {

[NativeType]
public class ShapeCastResult {
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void clear();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern Collidable getContactCollidable( uint index );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern ContactPoint getContactPoint( uint index );
  public extern bool Finished { get; }
  public extern uint NumContactPoints { get; }
}

}
