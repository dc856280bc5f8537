/*
 * Timeline track that selects a cloth skeleton blend mode and a blend value; initialization puts
 * it in None with a blend of 0.
 */
using via.attribute;
using via.timeline;
 
namespace app.Havok
{
    public class HavokClothSkeletonBlendTrack : SequenceController.TrackObject
    {
        public Mode mode;
        public float blend;
        protected override void onInitialize()
        {
            mode = Mode.None;
            blend = 0.0f;
        }
        
        public enum Mode
        {
            None,
            AnimationToCurrent,
            SimulationToCurrent,
            BindToCurrent,
        }
    }
}
