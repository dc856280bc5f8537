/*
 * Timeline track carrying cloth motion-transfer settings: an enable flag, a UseDefault flag, and
 * separate translation and rotation switches, each with minimum and maximum speed and blend
 * values.
 */
using via.attribute;
using via.timeline;
 
namespace app.Havok
{
    public class HavokClothMotionTransferTrack : SequenceController.TrackObject
    {
        public bool Enable;
        public bool UseDefault = true;
        public bool EnableTranslation;
        public float MinTranslationSpeed;
        public float MaxTranslationSpeed;
        public float MinTranslationBlend;
        public float MaxTranslationBlend;
        public bool EnableRotation;
        public float MinRotationSpeed;
        public float MaxRotationSpeed;
        public float MinRotationBlend;
        public float MaxRotationBlend;
        /// <summary>
        /// Resets every speed range to zero and every blend range to 0..1; Enable, UseDefault and
        /// the two axis switches are left as they are.
        /// </summary>
        protected override void onInitialize()
        {
            MinTranslationSpeed = 0;
            MaxTranslationSpeed = 0;
            MinTranslationBlend = 0;
            MaxTranslationBlend = 1;
            MinRotationSpeed = 0;
            MaxRotationSpeed = 0;
            MinRotationBlend = 0;
            MaxRotationBlend = 1;
        }
    }
}
