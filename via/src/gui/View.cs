/*
 * Declares a native window with BaseFps, view type, screen size, camera number, overlay, depth
 * test and Detonemap settings, plus the same play properties as Panel.
 */
using via.attribute;

namespace via.gui {

[NativeType]
public class View : Window {
  public extern float BaseFps { get; set; }
  public extern ViewType ViewType { get; set; }
  public extern Size ScreenSize { get; set; }
  public extern ScreenCameraNo ScreenCameraNo { get; set; }
  public extern bool Overlay { get; set; }
  public extern bool DepthTest { get; set; }
  public extern bool Detonemap { get; set; }
  public extern bool Play { get; set; }
  public extern float PlayFrame { get; set; }
  public extern string PlayState { get; set; }
}

}
