/*
 * Defines the editable settings of one destruction effect element: the joint to play on, an
 * offset, an Euler rotation with its order, the base for that rotation, the relation to the
 * parent, and optional extern parameters. The has… properties turn the relation type into the
 * yes/no checks EPVExpertDestruction makes when placing the effect. providerType ties this data to
 * that expert.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;
using via.effect;

namespace app
{
    /// <summary>
    /// 壊れる攻撃を受けた際に行う効果を定義したクラス
    /// </summary>
    [MenuCategory("Behavior/Effect/Data")]
    public class EPVExpertDestructionData : EPVData<EPVExpertDestructionData.DestructionElement>
    {
        public override System.Type providerType { get { return typeof(EPVExpertDestruction); } }

        [DynamicDisplayName("Comment")] // メンバー選択画面だと f_name と重複するので comment verが必要
        public class DestructionElement : EPVDataElement, IHasEffectExternParameter
        {
            [IgnoreDataMember, Browsable(false)]
            public string[] JointCandidates = HumanJoint.Name.All;

            [DataMember, TextEnumSelector("JointCandidates")]
            private System.String JointName = "";

            [DataMember] private vec3 Offset = vec3.Zero;
            [DataMember] private vec3 Rotation = vec3.Zero;

            // 親との関連の種類
            [DataMember, EnumSelector("RelationCandidates")]
            private EffectRelationType RelationType;

            [DataMember]
            private math.RotationOrder RotationOrder;

            /// <summary>
            /// Defaults to ParentJoint, so a valid joint also supplies the base rotation.
            /// </summary>
            [DataMember]
            private RotateBase BaseRotation = RotateBase.ParentJoint;

            /// <summary>
            /// True only for the two follow types, which make the effect a child of its owner; the
            /// editor's RelationCandidates offer only World and WorldAng.
            /// </summary>
            public bool hasParentRelation { get { return relationType == EffectRelationType.FollowCamera || relationType == EffectRelationType.FollowParent; } }
            /// <summary>
            /// Also true for WorldAng and the camera-position-only types, which have no rotation
            /// relation.
            /// </summary>
            public bool hasRelationAtPosition { get { return (hasParentRelation || relationType == EffectRelationType.InitializationParent || relationType == EffectRelationType.WorldAng || hasRelationToCameraPosOnly); } }
            /// <summary>
            /// Rotation relates only for the follow types and InitializationParent; with World or
            /// WorldAng the destruction expert uses an identity base rotation.
            /// </summary>
            public bool hasRelationAtRotation { get { return (hasParentRelation || relationType == EffectRelationType.InitializationParent); } }
            public bool hasRelationToCamera { get { return (relationType == EffectRelationType.FollowCamera || relationType == EffectRelationType.FollowCameraPos || relationType == EffectRelationType.CameraNodeBillboard); } }

            public bool hasRelationToCameraPosOnly { get { return (relationType == EffectRelationType.FollowCameraPos || relationType == EffectRelationType.CameraNodeBillboard); } }
            public EffectRelationType relationType { get { return RelationType; } }

            // 再生関節名
            public string jointName { get { return JointName; } }
            // オフセット
            public vec3 offset { get { return Offset; } }
            // 回転順序
            public math.RotationOrder rotationOrder { get { return RotationOrder; } }
            // 上方向の基準となる回転
            public RotateBase baseRotation { get { return BaseRotation; } }
            // 追加回転
            public vec3 rotation { get { return Rotation; } }

            // RelationTypeの候補を選択させるためのプロパティ
            [Browsable(false), IgnoreDataMember]
            private EffectRelationType[] RelationCandidates { get { return new EffectRelationType[] { EffectRelationType.World, EffectRelationType.WorldAng }; } }

            [DataMember]
            private List<EffectCustomExternParameter> ExternParameters = new List<EffectCustomExternParameter>();
            /// <summary>
            /// Returns null for an index at or past the end; the cast to int happens only after the
            /// index is checked against Count.
            /// </summary>
            public via.effect.ExternParameter getExternParameter(uint index)
            {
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
