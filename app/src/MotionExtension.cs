using via;
using via.motion;

namespace app
{
    /// <summary>
    /// The application's motion changes addressed by layer number: each picks the Motion's layer
    /// and hands on to TreeLayerExtension with the Motion's own game object as the layer owner.
    /// </summary>
    public static class MotionExtension
    {
        public static TreeLayer getLayerApp(this Motion motion, int layerIndex)
        {
            // A layer past the motion's own count is none (MotionManager walks OwnerLayerNum, 16, whatever the count).
            return layerIndex < motion.Layer.Count ? motion.Layer[layerIndex] : null;
        }

        public static void changeMotionApp(this Motion motion, int layerIndex, uint bankId, uint motionId, float startFrame = 0.0f, float interpFrame = 20.0f, float speed = 1.0f)
        {
            motion.getLayerApp(layerIndex).changeMotionApp(motion.GameObject, bankId, motionId, startFrame, interpFrame, speed);
        }

        public static void changeMotionApp(this Motion motion, int layerIndex, ChangeMotionParam param)
        {
            motion.getLayerApp(layerIndex).changeMotionApp(motion.GameObject, param);
        }

        public static void changeMotionAppToEmpty(this Motion motion, int layerIndex = 0, float interpFrame = 20.0f)
        {
            motion.getLayerApp(layerIndex).changeMotionAppToEmpty(motion.GameObject, interpFrame);
        }

        /// <summary>
        /// Whether the motion of one layer (layer 0 unless another is given) is at most the given
        /// number of frames from its end, or has ended.
        /// </summary>
        public static bool isMotionEndWithin(this Motion motion, float frames, int layerIndex = 0)
        {
            var layer = motion.getLayerApp(layerIndex);
            if (layer == null) return true;
            return layer.StateEndOfMotion || layer.EndFrame - layer.Frame <= frames;
        }

        /// <summary>
        /// Sets the playing speed of one layer, layer 0 unless another is given.
        /// </summary>
        public static void setMotionSpeed(this Motion motion, float speed, int layerIndex = 0)
        {
            motion.getLayerApp(layerIndex).Speed = speed;
        }

        /// <summary>
        /// Whether any layer of the Motion has had its motion reloaded.
        /// </summary>
        public static bool isAnyLayerReloaded(this Motion motion)
        {
            uint count = motion.getLayerCount();
            for (uint i = 0; i < count; i++)
            {
                if (motion.getLayer(i).Reloaded)
                {
                    return true;
                }
            }
            return false;
        }

        public static MotionNodeCtrl getHighestWeightMotionNode(this Motion motion, int layerIndex = 0)
        {
            return motion.getLayerApp(layerIndex).HighestWeightMotionNode;
        }

        /// <summary>
        /// Fills data with the append data of the given id from the layer's highest-weight motion
        /// node; false when the layer plays no node or the node has no such data.
        /// </summary>
        public static bool getHighestWeightMotionNodeAppendDataByID(this Motion motion, int layerIndex, uint id, AppendData data)
        {
            MotionNodeCtrl node = motion.getHighestWeightMotionNode(layerIndex);
            return node != null && node.getAppendDataByID(id, data);
        }

        /// <summary>
        /// Adds a handler to the Motion's transition event; the lock keeps handlers that several
        /// threads add at once from being lost.
        /// </summary>
        public static void synchronizedAddTransitionEvent(this Motion motion, void__u32__via_motion_TransitionState_ handler)
        {
            lock (motion)
            {
                motion.TransitionEvent = (void__u32__via_motion_TransitionState_)System.Delegate.Combine(motion.TransitionEvent, handler);
            }
        }

        /// <summary>
        /// Takes a handler off the Motion's transition event, under the same lock as the add.
        /// </summary>
        public static void synchronizedRemoveTransitionEvent(this Motion motion, void__u32__via_motion_TransitionState_ handler)
        {
            lock (motion)
            {
                motion.TransitionEvent = (void__u32__via_motion_TransitionState_)System.Delegate.Remove(motion.TransitionEvent, handler);
            }
        }
    }
}
