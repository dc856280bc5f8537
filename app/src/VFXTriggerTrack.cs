/*
 * Track of keyable string values: two stepped IDs and a game object name; initialize sets all
 * three fields to null, overwriting their initializer defaults.
 */
using via;
using via.attribute;
using via.motion;

namespace app
{
    public class VFXTriggerTrack : Tracks
    {
        [Keyable(InterpolationFlag.Discrete, InterpolationType.Stepped)]
        public string ID = "0-0";

        [Keyable(InterpolationFlag.Discrete, InterpolationType.Stepped)]
        public string EndID = "0-0";

        [Keyable(InterpolationFlag.Discrete, InterpolationType.Linear, false, true)]
        public string GameObjectName = "";

        public void initialize()
        {
            ID = null;
            EndID = null;
            GameObjectName = null;
        }
    }
}
