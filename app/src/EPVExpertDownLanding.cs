/*
 * Declares the down-landing expert for EPVExpertDownLandingData. It has a JointParts enum of six
 * body parts, and a LandingChecker that pairs one data element with a part, a ray length and a
 * scale. doStart runs the base start, then looks up the owner's Motion component.
 */
using via.attribute;
using via.effect;
using via.motion;
using via.physics;

namespace app
{
    /// <summary>
    /// 部位ダウン時のエフェクトを扱うクラス
    /// </summary>
    [Browsable(false)]
    public class EPVExpertDownLanding : EPVExpert<EPVExpertDownLandingData>
    {
        /// <summary>
        /// どの部位を対象にするかの列挙体
        /// </summary>
        private enum JointParts
        {
            Hand,
            Elbow,
            Chest,
            Hip,
            Knee,
            Foot
        };

        /// <summary>
        /// 指定した部位に対して地面との距離を計算したり、対応するエフェクトを発生させたりするクラス
        /// </summary>
        private class LandingChecker
        {
            public EPVExpertDownLandingData.DownLandingElement PlayData;
            /// <summary>
            /// Defaults to Hip until assigned.
            /// </summary>
            public JointParts TargetParts = JointParts.Hip;
            public float RayLength;
            public float Scale;
        };

        protected override void doStart()
        {
            base.doStart();
            Motion dllMotion = owner.getComponent<Motion>();
        }
    }
}
