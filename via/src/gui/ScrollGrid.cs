/*
 * Declares a native two-dimensional scroll grid control whose cursor is stepped by nextColumn,
 * prevColumn, nextRow and prevRow, with a separate loop type for columns and for rows. Item counts
 * and maximums are Uint2 pairs, and scrolling eases over ScrollTime using ScrollEase. Callers hook
 * in through delegates: ScrollEvent receives a GridScrollDirection, and InputCheckEvent returns a
 * bool for a GridInputDirection.
 */
using System;
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.gui {
[NativeType]
public class ScrollGrid : Control {
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void awake();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void editUpdate();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void nextColumn();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void nextRow();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void prevColumn();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern void prevRow();
  [MethodImpl( MethodImplOptions.InternalCall )]
  public extern override void update();
  public extern InputGridType InputType { get; set; }
  public extern GridLoopType LoopTypeColumn { get; set; }
  public extern GridLoopType LoopTypeRow { get; set; }
  public extern Uint2 ItemCount { get; set; }
  public extern Uint2 ItemMax { get; set; }
  public extern vec3 ItemOffset { get; set; }
  public extern int CursorIndex { get; set; }
  public extern curve.EaseType ScrollEase { get; set; }
  public extern float ScrollTime { get; set; }
  /// <summary>
  /// Get-only; the array is supplied by the host.
  /// </summary>
  public extern SelectItem[] Items { get; }
  public extern int SelectedIndex { get; set; }
  public extern void___ SelectionChanged { get; set; }
  public extern Action<GridScrollDirection> ScrollEvent { get; set; }
  public extern Func<GridInputDirection , bool> InputCheckEvent { get; set; }
  public extern bool UseFocus { get; set; }
}

}
