using via.motion;

namespace app
{
    /// <summary>
    /// Frame helpers on a motion node. A node's Frame counts from the trimmed start of its motion;
    /// getMotionFrameBeforeTrimming adds the trim back, giving the frame of the untrimmed motion.
    /// </summary>
    public static class MotionNodeCtrlExtension
    {
        /// <summary>
        /// Fills info from the node; null when the node has no motion info.
        /// </summary>
        public static float? getMotionFrameBeforeTrimming(this MotionNodeCtrl node, MotionInfo info)
        {
            if (node == null || !node.getMotionInfo(info))
            {
                return null;
            }
            return node.Frame + info.TrimStartFrame;
        }
    }
}
