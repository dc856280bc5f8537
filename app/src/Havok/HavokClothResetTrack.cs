/*
 * Timeline track exposing a single cloth reset flag, cleared to false when the track initializes.
 */
using via.attribute;
using via.timeline;
 
namespace app.Havok
{
    public class HavokClothResetTrack : SequenceController.TrackObject
    {
        public bool isReset;
        protected override void onInitialize()
        {
            isReset = false;
        }
    }
}
