/*
 * Declares a native one-dimensional scroll list control stepped by next and prev, with an optional
 * loop, item count and maximum, a cursor and a selection. Scrolling eases over ScrollTime using
 * ScrollEase. Delegates report scroll direction, loops and selection changes, and InputCheckEvent
 * returns a bool for each ListInputDirection.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.gui {
[NativeType]
public class ScrollList : Control {
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void awake();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void copyProperties( PlayObject obj );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void editUpdate();
  /// <summary>
  /// Looks an item up by an int id, separate from the read-only SelectedItem property.
  /// </summary>
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern SelectItem getSpecifiedItem( int id );
  /// <summary>
  /// Sets item count, item maximum, selected index and cursor index in one call; the parameterless
  /// overload below takes none of them.
  /// </summary>
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void init( uint itemCount , uint itemMax , int selectedIndex , int cursorIndex );
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void init();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void next();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void prev();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void update();
  public extern InputListType InputType { get; set; }
  public extern bool Loop { get; set; }
  public extern uint ItemCount { get; set; }
  public extern uint ItemMax { get; set; }
  public extern vec3 ItemOffset { get; set; }
  public extern CursorType CursorType { get; set; }
  public extern int CursorIndex { get; set; }
  public extern curve.EaseType ScrollEase { get; set; }
  public extern float ScrollTime { get; set; }
  public extern SelectItem[] Items { get; }
  public extern int SelectedIndex { get; set; }
  public extern SelectItem SelectedItem { get; }
  public extern void___ SelectionChanged { get; set; }
  public extern void___ SearchSelectEvent { get; set; }
  public extern Action<ListScrollDirection> ScrollEvent { get; set; }
  public extern Func<ListInputDirection , bool> InputCheckEvent { get; set; }
  public extern Action<ScrollList> LoopEvent { get; set; }
  public extern bool UseFocus { get; set; }
}

}
