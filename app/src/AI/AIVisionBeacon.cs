/*
 * Beacon component that exposes a vision category as a read-only Type, starting at Unknown. Joint
 * attachment comes from AIBeacon's doAwake.
 */
using System;

namespace app.AI
{
    [via.attribute.MenuCategory("Behavior/AI/")]
    public class AIVisionBeacon : AIBeacon
    {
        public enum VisionType
        {
            Unknown,
            Player,
            Enemy,
            WanderPoint,
        }

        private VisionType _Type = VisionType.Unknown;

        public VisionType Type
        {
            get { return _Type; }
        }

        protected override void doAwake()
        {
            base.doAwake();

        }
    }
}
