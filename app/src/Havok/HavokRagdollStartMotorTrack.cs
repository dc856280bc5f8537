/*
 * Timeline track with one flag to start a ragdoll motor, false after initialization.
 */
using via.attribute;
using via.timeline;
 
namespace app.Havok
{
    public class HavokRagdollStartMotorTrack : SequenceController.TrackObject
    {
        public bool startMotor;
        protected override void onInitialize()
        {
            startMotor = false;
        }
    }
}
