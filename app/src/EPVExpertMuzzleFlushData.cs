/*
 * Defines muzzle flash elements: a target ID chosen from the candidates EffectHelper lists for
 * this data type, a joint from the fixed VfxJoint name list, an offset, and extern parameters.
 * providerType links the data to EPVExpertMuzzleFlush.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.effect;

namespace app
{
    /// <summary>
    /// 発砲時に銃口から出る効果を定義するクラス
    /// </summary>
    [MenuCategory("Behavior/Effect/Data")]
    public class EPVExpertMuzzleFlushData : EPVData<EPVExpertMuzzleFlushData.MuzzleFlushElement>
    {
        public override System.Type providerType { get { return typeof(EPVExpertMuzzleFlush); } }

        [DynamicDisplayName("Comment")]
        public class MuzzleFlushElement : EPVExpertDataElement, IHasEffectExternParameter
        {
            [IgnoreDataMember, Browsable(false)]
            public List<string> targetIDCandidates { get { return EffectHelper.targetID.getCandidates(typeof(EPVExpertMuzzleFlushData)); } }
            [DataMember, TextEnumSelector("targetIDCandidates")]
            private string TargetID = "";

            /// <summary>
            /// Unlike the target ID list, joint candidates come from a fixed name list rather than
            /// a per-type lookup; the field is not serialized.
            /// </summary>
            [IgnoreDataMember, Browsable(false)]
            public string[] JointCandidates = VfxJoint.Name.All;
            /// <summary>
            /// JointName has no initializer, so it stays null until set.
            /// </summary>
            [DataMember, TextEnumSelector("JointCandidates")]
            private string JointName;
            [DataMember] private vec3 Offset = vec3.Zero;

            public string targetId { get { return TargetID; } }
            public string jointName { get { return JointName; } }
            public vec3 offset { get { return Offset; } }

            [DataMember]
            private List<EffectCustomExternParameter> ExternParameters = new List<EffectCustomExternParameter>();
            public ExternParameter getExternParameter(uint index)
            {
                // The int cast comes after the bounds check, so the index is always below Count;
                // larger indices return null.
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
