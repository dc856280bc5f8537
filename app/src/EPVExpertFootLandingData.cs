/*
 * Defines footstep effect elements, each tagged with one of four FootStepType events.
 * EPVExpertFootLanding plays only the elements whose type equals the event it receives, and an
 * element left unset reacts to Contact.
 */
using System;
using via.attribute;

namespace app
{
    /// <summary>
    /// 足が地面に着いた時に再生する効果をまとめたクラス
    /// ※足が地面に振れるごとにエフェクトを流す
    /// </summary>
    [MenuCategory("Behavior/Effect/Data")]
    public class EPVExpertFootLandingData : EPVData<EPVExpertFootLandingData.FootStepElement>
    {
        public override System.Type providerType { get { return typeof(EPVExpertFootLanding); } }

        // 再生ごとの変数郡
        [DynamicDisplayName("Comment")]
        public class FootStepElement : EPVExpertDataElement
        {
            [DataMember]
            private FootStepType Type = FootStepType.Contact;

            public FootStepType type { get { return Type; } }
        }
        
        /// <summary>
        /// The Description attributes hold each event's display label.
        /// </summary>
        public enum FootStepType
        {
            [Description("接地した")]
            Contact,
            [Description("離れた")]
            Lift,
            [Description("急に止まった")]
            Step,
            [Description("すべった・引きずった")]
            Slide
        }
    }
}
