/*
 * Declares a native scroll bar control that init sets up from an item count, an item maximum and a
 * cursor type, and that scrollNext and scrollPrev step. Its properties expose the same counts and
 * cursor type along with the scroll index, direction, full bar size and an auto scroll flag.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.gui {

[NativeType]
public class ScrollBar : Control {
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void awake();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void copyProperties( PlayObject obj );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void editUpdate();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void init( int itemCount , int itemMax , CursorType cursorType );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void scrollNext();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void scrollPrev();
  public extern bool AutoScroll { get; set; }
  public extern BarDirection Direction { get; set; }
  public extern Size BarFullSize { get; set; }
  public extern int ItemCount { get; set; }
  public extern int ItemMax { get; set; }
  public extern int ScrollIndex { get; set; }
  public extern CursorType CursorType { get; set; }
}

}
