/*
 * Defines the effect data for a body part landing on the ground. It has one public element field
 * for each of six parts, named like the JointParts values in EPVExpertDownLanding. providerType
 * links the data to that expert.
 */
using via.attribute;
using via.motion;

namespace app
{
    /// <summary>
    /// 部位ダウン時のエフェクトを定義するクラス
    /// </summary>
    [MenuCategory("Behavior/Effect/Data/")]
    public class EPVExpertDownLandingData : EPVData<EPVExpertDownLandingData.DownLandingElement>
    {
        public class DownLandingElement : EPVExpertDataElement
        {
        }

        public override System.Type providerType { get { return typeof(EPVExpertDownLanding); } }

        /// <summary>
        /// The elements add no settings of their own beyond EPVExpertDataElement.
        /// </summary>
        public EPVExpertDownLandingData.DownLandingElement Hand;
        public EPVExpertDownLandingData.DownLandingElement Elbow;
        public EPVExpertDownLandingData.DownLandingElement Chest;
        public EPVExpertDownLandingData.DownLandingElement Hip;
        public EPVExpertDownLandingData.DownLandingElement Knee;
        public EPVExpertDownLandingData.DownLandingElement Foot;
    }
}
