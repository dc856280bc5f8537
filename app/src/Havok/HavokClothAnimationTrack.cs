/*
 * Timeline track holding a cloth mode, which onInitialize resets to Simulation; Animation and
 * AnimationEvent are the other selectable values.
 */
using via.attribute;
using via.timeline;
 
namespace app.Havok
{
    public class HavokClothAnimationTrack : SequenceController.TrackObject
    {
        public Mode mode;
        protected override void onInitialize()
        {
            mode = Mode.Simulation;
        }
        
        public enum Mode
        {
            Simulation,
            Animation,
            AnimationEvent,
        }
    }
}
