/*
 * Data-set parameters for pushing force onto a surface group: a target group id, a force scale and
 * an attenuation ratio. They default to 0, 0.1 and 1.0, and internal code may change them after
 * construction.
 */
using via;
using via.attribute;

namespace app.Chain
{
    /// <summary>
    /// 面に対して力を加えるパラメータ
    /// </summary>
    public class ImpulseForceParameter
    {
        /// <summary>
        /// 力加えターゲットID(ForceTargetCategoryのID)
        /// </summary>
        [DataMember]
        [DisplayName("GroupID")]
        private uint MyGroupID;

        internal uint GroupID
        {
            get { return MyGroupID; }
            set { MyGroupID = value; }
        }

        /// <summary>
        /// 力の倍率
        /// </summary>
        [DisplayName("ForceScale")]
        [DataMember]
        private float MyForceScale = 0.1f;

        internal float ForceScale
        {
            get { return MyForceScale; }
            set { MyForceScale = value; }
        }

        /// <summary>
        /// 減衰率
        /// </summary>
        [DataMember]
        [DisplayName("AttenuationRatio")]
        private float MyAttenuationRatio = 1.0f;

        internal float AttenuationRatio
        {
            get { return MyAttenuationRatio; }
            set { MyAttenuationRatio = value; }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public ImpulseForceParameter() :
            this(0, 0.1f, 1.0f)
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public ImpulseForceParameter(uint groupID, float forceScale,
            float attenuationRatio = 1.0f)
        {
            // The field initializers and the parameterless constructor give the same 0.1 and 1.0,
            // so both ways of building the object start alike.
            GroupID = groupID;
            ForceScale = forceScale;
            AttenuationRatio = attenuationRatio;
        }
    }
}
