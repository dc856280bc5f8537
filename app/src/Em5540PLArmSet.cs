/*
 * At start, every Motion found on this object's children plays the same motion, each one starting
 * 25 frames later than the one before. For example, the third starts at frame 50, so the children
 * stay out of step with each other.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;

namespace app
{
    public class Em5540PLArmSet : DoomsBehavior
    {
        protected override void doAwake()
        {
            base.doAwake();
        }

        /// <summary>
        /// Doing this in doStart lets the children be collected after they have been created.
        /// </summary>
        protected override void doStart()
        {
            base.doStart();
            List<Motion> motionList = new List<Motion>();
            GameObject.getComponentsInChildren(motionList);

            const float AddMotionFrame = 25.0f;
            float startFrame = 0.0f;
            foreach (Motion motion in motionList)
            {
                motion.changeMotionApp(0, 0, 1010, startFrame, 20.0f, 1.0f);
                startFrame += AddMotionFrame;
            }
        }
    }
}
