/*
 * Defines gun smoke elements: a target ID and a joint, each chosen from candidate lists
 * EffectHelper builds for this data type, an offset, and extern parameters passed to the effect.
 * EPVExpertGunSmoke plays only the elements whose target ID matches its owner.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.effect;

namespace app
{
    /// <summary>
    /// 筒から空気を吹き出させるときのエフェクトを管理するクラス
    /// </summary>
    [MenuCategory("Behavior/Effect/Data")]
    public class EPVExpertGunSmokeData : EPVData<EPVExpertGunSmokeData.GunSmokeElement>
    {
        public override System.Type providerType { get { return typeof(EPVExpertGunSmoke); } }

        [DynamicDisplayName("Comment")]
        public class GunSmokeElement : EPVExpertDataElement, IHasEffectExternParameter
        {
            /// <summary>
            /// Rebuilt on each read; it only feeds the editor selector and is not serialized.
            /// </summary>
            [IgnoreDataMember, Browsable(false)]
            public List<string> targetIDCandidates { get { return EffectHelper.targetID.getCandidates(typeof(EPVExpertGunSmokeData)); } }
            [DataMember, TextEnumSelector("targetIDCandidates")]
            private string TargetID = "";

            [IgnoreDataMember, Browsable(false)]
            public List<string> jointCandidates { get { return EffectHelper.joint.getJointCandidates(typeof(EPVExpertGunSmokeData)); } }
            /// <summary>
            /// JointName has no initializer, so an element never set in the editor carries a null
            /// joint name.
            /// </summary>
            [DataMember, TextEnumSelector("jointCandidates")]
            private string JointName;
            [DataMember] private vec3 Offset = vec3.Zero;

            public string targetId { get { return TargetID; } }
            public string jointName { get { return JointName; } }
            public vec3 offset { get { return Offset; } }

            [DataMember]
            private List<EffectCustomExternParameter> ExternParameters = new List<EffectCustomExternParameter>();
            public ExternParameter getExternParameter(uint index)
            {
                // Out-of-range indices return null instead of throwing.
                if (index >= ExternParameters.Count) return null;
                return ExternParameters[(int)index];
            }

            public uint getExternParameterCount()
            {
                return (uint)ExternParameters.Count;
            }
        }
    }
}
