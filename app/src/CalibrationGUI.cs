/*
 * Menu screen that puts itself in the save-icon GUI segment when it wakes.
 */
using via.gui;

namespace app
{
    public class CalibrationGui : MenuBase
    {
        protected override void onAwake()
        {
            this.setSegment(GUISegmentOrder.SaveIcon);
        }
    }

}
