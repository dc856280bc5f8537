/*
 * Declares a native control with play flag, play frame and play state properties.
 */
using via.attribute;

namespace via.gui {

[NativeType]
public class Panel : Control {
  public extern bool Play { get; set; }
  public extern float PlayFrame { get; set; }
  public extern string PlayState { get; set; }
}

}
