/*
 * Menu type that adds nothing to MenuBase; all of its behavior is inherited.
 */
using via;
using via.gui;
using via.wwise;
using via.physics;
using via.motion;


namespace app
{
    public class GUIProcessingIcon : MenuBase
    {
    }
}
