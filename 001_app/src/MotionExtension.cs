using via;
using via.motion;

namespace app
{
    /// <summary>
    /// Helpers on a Motion that the game code uses in place of the engine's own calls: a layer by index, the
    /// motion changes of TreeLayerExtension addressed by layer, a speed for every layer, and adding or removing a
    /// transition handler under one lock, since handlers are added from more than one thread.
    /// </summary>
    public static class MotionExtension
    {
        private static readonly object TransitionEventLock = new object();

        public static TreeLayer getLayerApp(this Motion motion, int layerIndex)
        {
            return motion.getLayer((uint)layerIndex);
        }

        public static TreeLayer getLayerApp(this Motion motion, uint layerIndex)
        {
            return motion.getLayer(layerIndex);
        }

        public static void changeMotionApp(this Motion motion, int layerIndex, uint bankId, uint motionId, float startFrame = 0.0f, float interpFrame = 20.0f, float speed = 1.0f)
        {
            motion.getLayerApp(layerIndex).changeMotionApp(motion.GameObject, bankId, motionId, startFrame, interpFrame, speed);
        }

        public static void changeMotionApp(this Motion motion, int layerIndex, ChangeMotionParam param)
        {
            motion.getLayerApp(layerIndex).changeMotionApp(motion.GameObject, param);
        }

        public static void changeMotionAppToEmpty(this Motion motion, int layerIndex, float interpFrame = 20.0f)
        {
            motion.getLayerApp(layerIndex).changeMotionAppToEmpty(motion.GameObject, interpFrame);
        }

        /// <summary>
        /// Sets the play speed of every layer (0 holds the motion, 1 plays it at its own speed).
        /// </summary>
        public static void setMotionSpeed(this Motion motion, float speed)
        {
            uint count = motion.getLayerCount();
            for (uint i = 0; i < count; i++)
            {
                motion.getLayer(i).Speed = speed;
            }
        }

        public static void synchronizedAddTransitionEvent(this Motion motion, void__u32__via_motion_TransitionState_ handler)
        {
            lock (TransitionEventLock)
            {
                motion.TransitionEvent += handler;
            }
        }

        public static void synchronizedRemoveTransitionEvent(this Motion motion, void__u32__via_motion_TransitionState_ handler)
        {
            lock (TransitionEventLock)
            {
                motion.TransitionEvent -= handler;
            }
        }
    }
}
