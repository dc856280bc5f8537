/*
 * Holds the serialized setup data for effect provider behaviors and the helpers that read it.
 * EPVDataBase declares the relation and rotation enums and requires each data class to name its
 * provider behavior type. EPVData<T> keeps an ordered Elements list with bounds-checked index
 * access and a live enumerator. EPVStandardData builds id lookups on top of that enumerator, and
 * its nested Element stores one effect's transform, lifetime, terrain, VR and extern-parameter
 * settings. Element derives its relation flags and joint name from RelationType. EPVExpertAutoData
 * reuses that element layout for EPVExpertAuto.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using via;
using via.attribute;
using via.effect;

namespace app
{

/// <summary>
/// Root of every effect data behavior. It holds no data of its own, only the enums that elements
/// store and the providerType contract.
/// </summary>
public abstract class EPVDataBase : via.Behavior
{
        #region override
        /// <summary>
        /// The provider behavior type this data drives; each concrete data class returns its own.
        /// </summary>
        public abstract System.Type providerType
        {
                get;
        }
        #endregion

        #region 宣告
        #region ==列挙体==
        /// <summary>
        /// Elements store this in RelationType. Element's flags group the values: FollowParent and
        /// FollowCamera count as a live parent, and the three camera values count as camera-linked.
        /// </summary>
        public enum EffectRelationType
        {
                FollowParent,
                /// <summary>
                /// Counts as a position and rotation relation but not as a live parent, so
                /// hasParentRelation is false and ActionOnParentDisappear is hidden in the editor.
                /// </summary>
                InitializationParent,
                /// <summary>
                /// The only value for which both hasRelationAtPosition and hasRelationAtRotation
                /// are false.
                /// </summary>
                World,
                /// <summary>
                /// Counts as a position relation but not a rotation relation.
                /// </summary>
                WorldAng,
                FollowCamera,
                /// <summary>
                /// Camera-linked but position-only, so jointName returns the stored JointName
                /// rather than "Camera".
                /// </summary>
                FollowCameraPos,
                CameraNodeBillboard,
        }

        /// <summary>
        /// Stored per element in BaseRotation and compared by isSameTransformRelation.
        /// </summary>
        public enum RotateBase
        {
                ParentJoint,    // 親のjoint基準(デフォルト)
                ModelNull,      // モデルのNull基準
        }
        #endregion
        #endregion
}

/// <summary>
/// EPVStandard等と連動するデータクラス。
/// </summary>
public abstract class EPVData<T> : EPVDataBase, IEnumerable<T>, IEnumerable where T : EPVDataElement, new()
{
        #region データ
        /// <summary>
        /// ※メンバとしてEffectElementのList
        /// </summary>
        public List<T> Elements = new List<T>();

        #endregion

        #region MonoBehavior
        /// <summary>
        /// awakeのオーバーライドを防止しておく
        /// </summary>
        public sealed override void awake()
        {
                // Sealed so subclasses cannot replace the base awake.
                base.awake();
        }
        #endregion

        #region メソッド

        #region ==データ更新系==
        /// <summary>
        /// 指定したindex値の要素を取得する
        /// </summary>
        public T getElement(uint index)
        {
                // Out-of-range indices return null instead of throwing.
                if (index >= Elements.Count)
                {
                        // Callers must null-check the result. A negative int cast to uint arrives
                        // as a huge value and also ends up here.
                        return null;
                }
                // The cast to int cannot overflow, because index is already below Count.
                return Elements[(int)index];
        }

        /// <summary>
        /// 要素数を返す
        /// </summary>
        public uint getElementCount()
        {
                // Count is never negative, so the unsigned conversion keeps its value.
                return (uint)Elements.Count;
        }
        #endregion

        #region ==列挙==
        /// <summary>
        /// Index-based iteration; each step reads Elements.Count again, so the current count is
        /// always used.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
                // Unlike List's own enumerator, this loop does not throw when Elements changes
                // during iteration. An element appended mid-loop is still reached.
                for (int i = 0; i < Elements.Count; i++)
                {
                        yield return Elements[i];
                }
        }
        /// <summary>
        /// The non-generic form delegates to the generic one, so both yield the same live sequence.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
                return GetEnumerator();
        }
        #endregion

        #endregion

}

#region EPVExpertAuto系
/// <summary>
/// EPVExpertAutoのデータ
/// </summary>
public class EPVExpertAutoData : EPVData<EPVExpertAutoData.AutoDataElement> {

        #region public
        /// <summary>
        /// Ties this data to the EPVExpertAuto controller, which is declared over EPVExpertAutoData
        /// and hands each element to EPVStandard.requestEffect.
        /// </summary>
        public override Type providerType
        {
                get { return typeof(EPVExpertAuto); }
        }
        #endregion

        #region 宣告
        /// <summary>
        /// Inherits every field of EPVStandardData.Element unchanged. It points the display name at
        /// Comment, where the base Element points it at dispName.
        /// </summary>
        [DynamicDisplayName("Comment")]
        public class AutoDataElement : EPVStandardData.Element {
        }

        #endregion

}
#endregion


/// <summary>
/// EPVStandardやEPVExpertと連動するデータクラス
/// </summary>
public abstract class EPVDataElement : via.effect.ProviderData, IHasEffectSoundTrigger
{
    #region データ

    /// <summary>
    /// Feeds the sound trigger names below; a 32-digit uppercase hex form of this Guid is appended.
    /// </summary>
    [InstanceGuid(true)]
    [Browsable(true),DataMember]
    protected Guid GUID;
    
    /// <summary>
    /// Not serialized; the value is rebuilt from GUID on every read.
    /// </summary>
    [Description("サウンド開始用トリガー"), IgnoreDataMember]
    public string soundPlayTrigger
    {
        // Tied to GUID, so sound triggers stay fixed while the element keeps its GUID, and a new
        // GUID changes them.
        get { return "EFF_START_" + GUID.ToString("N").ToUpper() ; }
    }
    /// <summary>
    /// Uses the same GUID suffix as soundPlayTrigger, so a start and stop pair differ only in the
    /// EFF_START_ or EFF_STOP_ prefix.
    /// </summary>
    [Description("サウンド停止用トリガー"), IgnoreDataMember]
    public string soundStopTrigger
    {
        get { return "EFF_STOP_" + GUID.ToString("N").ToUpper() ; }
    }
 
    /// <summary>
    /// name:Commentのデータセット変数
    /// </summary>
    [DataMember]
    protected string    Comment = "";

    #endregion//データ
}

/// <summary>
/// EPVStandardやEPVExpertと連動するデータクラス
/// </summary>
[MenuCategoryAttribute("Behavior/Effect/Data/")]
public class EPVStandardData : EPVData<EPVStandardData.Element>
{

        #region データ
        /// <summary>
        /// データのバージョン
        /// </summary>
        [DataMember,Browsable(false)]
        uint Version = 1;
        #endregion

        #region メソッド

        #region ==データ更新系==
        /// <summary>
        /// 指定した固定Index値の要素を取得する
        /// </summary>
        public Element getElementFromID(uint elementID)
        {
                // Returns only the first element with this id; IDs may repeat, so use getElements
                // for all.
                foreach (Element element in this )
                {
                        // Matches on the id property, which reads the element's serialized ID.
                        if (element.id == elementID)
                        {
                                return element;
                        }
                }
                // Also the result when the data has no elements.
                return null;
        }

        /// <summary>
        /// 指定したfixedIndex値を持つの全ての要素を列挙する
        /// </summary>
        public IEnumerable<Element> getElements(uint elementID)
        {
                // Runs lazily, so the filter sees Elements as they are when the caller enumerates,
                // not when this method is called.
                foreach (Element element in this)
                {
                        if (element.id == elementID)
                        {
                                yield return element;
                        }
                }
        }


        /// <summary>
        /// 全要素を列挙する
        /// </summary>
        public IEnumerable<Element> getAllElements()
        {
                // Returns this object itself rather than a copy, so enumeration follows later
                // changes to Elements.
                return this;
        }

        //全要素の要素idを列挙する
        public List<uint> getElementIDList()
        {
                // Example: elements with ids 3, 1, 3, 2 produce the list [3, 1, 2].
                var list = new List<uint>();
                foreach (Element elementData in this)
                {
                        // Keeps first-seen order and drops duplicates; Contains makes this
                        // quadratic in element count.
                        if (!list.Contains(elementData.id))
                        {
                                list.Add(elementData.id);
                        }
                }
                // Empty when there are no elements.
                return list;
        }

        #endregion

        #endregion

        #region  public override
        public override Type providerType
        {
                // EPVStandard is the provider driven by this data; EPVStandardData.Element is the
                // element type it works with.
                get { return typeof(EPVStandard); }
        }
        #endregion

        #region 宣言
        /// <summary>
        /// 1エレメントデータ分
        /// </summary>
        [DynamicDisplayName("dispName")]
        public class Element : EPVDataElement, IHasEffectExternParameter, IHasEffectEndType, IHasEffectActionOnParentDisappear, IHasEffectActionOnProviderDestroy
        {
                #region データ
                #region ==基本データ==
                /// <summary>
                /// エフェクトID
                /// </summary>
                [DataMember]
                uint ID;
                #endregion

                #region ==移動系データ==
                /// <summary>
                /// 追従タイプ
                /// </summary>
                [DataMember]
                EffectRelationType RelationType;

                /// <summary>
                /// 回転順序
                /// </summary>
                [DataMember]
                via.math.RotationOrder RotationOrder;

                /// <summary>
                /// 回転の基準
                /// </summary>
                [DataMember]
                RotateBase BaseRotation;
                #endregion

                #region ==親依存==

                #region --ActionOnParentDisappear--
                /// <summary>
                /// 親の表示が消された際の対応方法
                /// </summary>
                [DataMember]
                [DynamicBrowsable("hasParentRelation", true), Description("親の表示が消された際の対応方法")]
                EffectCommonDefine.EffectActionOnParentDisappear ActionOnParentDisappear;
                #endregion

                #endregion

                #region ==地形法線==
                /// <summary>
                /// 地形に着地させるかどうか
                /// </summary>
                [DataMember]
                bool IsLanding;

                /// <summary>
                /// 地形法線を使用するかどうか
                /// </summary>
                [DataMember]
                bool IsUseTerrainNormal;
                #endregion

                #region ==非表示VR周り==
                /// <summary>
                /// カメラと連動する際、VRの使用状態に応じた非表示設定
                /// </summary>
                [DataMember, DynamicBrowsable("hasRelationToCamera", true), Description("VRの使用状態に対する非表示設定")]
                Element.HideModeForVREnum HideModeForVR;
                #endregion

                #endregion

                #region public

                #region ==参照取得系==

                /// <summary>
                /// Read-only view of ID. Within this class, only CopyTo assigns ID.
                /// </summary>
                public uint id { get { return ID; } }
                /// <summary>
                /// エフェクトの親がいるかのフラグ
                /// </summary>
                [IgnoreDataMember, Browsable(false)]
                public bool hasParentRelation
                {
                        // Only FollowParent and FollowCamera keep a live parent;
                        // ActionOnParentDisappear is shown in the editor only for these.
                        get { return RelationType == EffectRelationType.FollowCamera || RelationType == EffectRelationType.FollowParent; }
                }

                /// <summary>
                /// 移動に関する親関連がある
                /// </summary>
                public bool hasRelationAtPosition { get { return hasParentRelation || RelationType == EffectRelationType.InitializationParent || RelationType == EffectRelationType.WorldAng || hasRelationToCameraPosOnly; } }

                /// <summary>
                /// 回転に関する親関連がある
                /// </summary>
                public bool hasRelationAtRotation { get { return hasParentRelation || RelationType == EffectRelationType.InitializationParent; } }

                /// <summary>
                /// カメラと連動している
                /// </summary>
                [IgnoreDataMember, Browsable(false)]
                public bool hasRelationToCamera { get { return RelationType == EffectRelationType.FollowCamera || RelationType == EffectRelationType.FollowCameraPos || RelationType == EffectRelationType.CameraNodeBillboard; } }

                /// <summary>
                /// カメラの位置のみと連動している
                /// </summary>
                public bool hasRelationToCameraPosOnly { get { return RelationType == EffectRelationType.FollowCameraPos || RelationType == EffectRelationType.CameraNodeBillboard; } }

                /// <summary>
                /// エフェクトの移動に対する参照
                /// </summary>
                public EffectRelationType relationType
                {
                        // Raw stored value. The has* flags above are all derived from it.
                        get { return RelationType; }
                }
                #endregion

                /// <summary>
                /// Effective joint name used by isSameTransformRelation. CopyTo copies the stored
                /// JointName instead.
                /// </summary>
                public string jointName
                {
                        get
                        {
                                // FollowCamera always uses the name "Camera", ignoring the stored
                                // JointName.
                                if (relationType == EffectRelationType.FollowCamera)
                                {
                                        return "Camera";
                                }
                                // For every relation other than FollowCamera, including
                                // FollowCameraPos and CameraNodeBillboard, the editor-chosen
                                // JointName is returned as is.
                                return JointName;
                        }
                }
                public vec3 offset
                {
                        // Defaults to vec3.Zero through the field initializer.
                        get { return Offset; }
                }
                public via.math.RotationOrder rotationOrder
                {
                        get { return RotationOrder; }
                }
                public RotateBase baseRotation
                {
                        get { return BaseRotation; }
                }

                public vec3 rotation
                {
                        get { return Rotation; }
                }
                /// <summary>
                /// Defaults to -1 through the LifeFrame initializer.
                /// </summary>
                public float lifeFrame
                {
                        get { return LifeFrame; }
                }
                public EffectCommonDefine.EffectEndType endType
                {
                        // Defaults to EffectEndType.Finish.
                        get { return EndType; }
                }
                public EffectCommonDefine.EffectActionOnProviderDestroy actionOnProviderDestroy
                {
                        // Defaults to EffectActionOnProviderDestroy.Finish.
                        get { return ActionOnProviderDestroy; }
                }
                public EffectCommonDefine.EffectActionOnParentDisappear actionOnParentDisappear
                {
                        // Returns the stored value even when hasParentRelation is false. The
                        // editor hides the field in that case, but the getter does not.
                        get { return ActionOnParentDisappear; }
                }

                // 地形接触法線取得
                public bool isLanding
                {
                        get { return IsLanding; }
                }
                public bool isUseTerrainNormal
                {
                        get { return IsUseTerrainNormal; }
                }
                //map法線平面検出
                public float searchTerrainDistance
                {
                        // Defaults to 0.5.
                        get { return SearchTerrainDistance; }
                }

                //camera_node_Billboard
                public float camNodeBillbardSec
                {
                        // Defaults to 1.0.
                        get { return CamNodeBillbardSec;}
                }
        
                //VRモード時の表示状態を返す
                public HideModeForVREnum hideModeForVR
                {
                        // The editor shows this field only while hasRelationToCamera is true; the
                        // getter returns it for every relation.
                        get { return HideModeForVR; }
                }
                #endregion

                #region private

                /// <summary>
                /// 表示名
                /// </summary>
                [IgnoreDataMember, Browsable(false)]
                public string dispName
                {
                        // Used as the editor display name, e.g. ID 3 with Comment "hit" shows
                        // "[ID:3]hit".
                        get { return "[ID:" + id + "]" + this.Comment; }
                }

                /// <summary>
                /// Feeds the TextEnumSelector on JointName, so the editor offers these names for
                /// it. The list is fetched through EffectHelper on each read.
                /// </summary>
                [IgnoreDataMember, Browsable(false)]
                public List<string> jointCandidates
                {
                        get
                        {
                                // Always asks for the EPVStandardData candidates, so
                                // AutoDataElement gets the same list.
                                return EffectHelper.joint.getJointCandidates(typeof(EPVStandardData));
                        }
                }

                #region --JointName--
                /// <summary>
                /// Stored name only. Readers should use jointName, which substitutes "Camera" for
                /// FollowCamera.
                /// </summary>
                [DataMember,
                TextEnumSelector("jointCandidates")
                ] 
                string JointName = "";
                #endregion

                [DataMember]
  
                vec3 Offset = vec3.Zero;

                [DataMember]
                vec3 Rotation = vec3.Zero;
                
                /// <summary>
                /// Exposed through lifeFrame.
                /// </summary>
                [DataMember]
                float LifeFrame = -1;
                /// <summary>
                /// Exposed through endType.
                /// </summary>
                [DataMember]
                EffectCommonDefine.EffectEndType EndType = EffectCommonDefine.EffectEndType.Finish;

                #region ==プロバイダー破棄タイプ==
                /// <summary>
                /// プロバイダーが破棄された場合の処理
                /// </summary>
                [DataMember, Description("プロバイダーが削除された時の対応方法")]
                EffectCommonDefine.EffectActionOnProviderDestroy ActionOnProviderDestroy = EffectCommonDefine.EffectActionOnProviderDestroy.Finish;
                #endregion

                /// <summary>
                /// 地形検索距離
                /// </summary>
                [DataMember]
                float SearchTerrainDistance = 0.5f;

                /// <summary>
                /// CameraNodeBillboardのみで利用する座標補正係数
                /// </summary>
                [DataMember]
                float CamNodeBillbardSec = 1.0f;

                #region ==効果置き換え系==
                /// <summary>
                /// 外部パラメータ
                /// </summary>
                [DataMember]
                List<EffectCustomExternParameter> ExternParameters = new List<EffectCustomExternParameter>();
                #endregion

                #region ==VR向けの情報類==
                /// <summary>
                /// VRの表示状態に対する非表示モード
                /// </summary>
                public enum HideModeForVREnum
                {
                        None                = 0,
                        /// <summary>
                        /// Stored per element in HideModeForVR, which is editable only for
                        /// camera-linked relations.
                        /// </summary>
                        HideOn3DVR          = 1,
                }
                #endregion
                #endregion

                #region ==メソッド==

                #region 取得系

                /// <summary>
                /// 指定したインデックスに登録された外部変数インスタンスを返す
                /// </summary>
                public ExternParameter getExternParameter(uint index)
                {
                        // Follows the same contract as getElement: an index at or past the end
                        // returns null instead of throwing.
                        if (index >= ExternParameters.Count)
                        {
                                return null;
                        }
                        // The stored EffectCustomExternParameter entry is returned typed as
                        // ExternParameter.
                        return ExternParameters[(int)index];
                }

                /// <summary>
                /// 登録された外部変数の数を返す
                /// </summary>
                public uint getExternParameterCount()
                {
                        // Zero for a new element, since the list starts empty.
                        return (uint)ExternParameters.Count;
                }

                #endregion

                #region 変更系

                /// <summary>
                /// Compares only transform settings; ID, Comment, lifetime, end type, terrain, VR
                /// and extern parameters are ignored. elem must be non-null, because its fields are
                /// read directly.
                /// </summary>
                public bool isSameTransformRelation(Element elem)
                {
                        // Compares the effective jointName, so two FollowCamera elements match
                        // even when their stored JointName differs.
                        return
                                this.RelationType == elem.RelationType &&
                                this.jointName == elem.jointName &&
                                this.Offset == elem.Offset &&
                                this.RotationOrder == elem.RotationOrder &&
                                this.BaseRotation == elem.BaseRotation &&
                                this.Rotation == elem.Rotation;
                }
                #endregion

                #region === If copy
                /// <summary>
                /// 引数のElementに自分のデータをコピーする
                /// </summary>
                [System.Diagnostics.Conditional("APP_DEBUG")]
                public void CopyTo(Element elem)
                {
                        // Every serialized field is copied except GUID, so the target keeps its
                        // own sound trigger names. Because of the Conditional attribute, calls to
                        // CopyTo are removed entirely unless APP_DEBUG is defined.
                        elem.ID = this.ID;
                        // Comment is declared protected in EPVDataElement; it is reachable here
                        // because elem is typed as Element.
                        elem.Comment = this.Comment;
                        elem.RelationType = this.RelationType;
                        // Copies the raw stored name rather than jointName, so a FollowCamera
                        // element's underlying JointName carries over too.
                        elem.JointName = this.JointName;
                        elem.Offset = this.Offset;
                        elem.RotationOrder = this.RotationOrder;
                        elem.BaseRotation = this.BaseRotation;
                        elem.Rotation = this.Rotation;
                        elem.LifeFrame = this.LifeFrame;
                        elem.EndType = this.EndType;
                        elem.IsLanding = this.IsLanding;
                        elem.IsUseTerrainNormal = this.IsUseTerrainNormal;
                        elem.SearchTerrainDistance = this.SearchTerrainDistance;
                        elem.ActionOnProviderDestroy = this.ActionOnProviderDestroy;
                        elem.ActionOnParentDisappear = this.ActionOnParentDisappear;
                        elem.CamNodeBillbardSec = this.CamNodeBillbardSec;
                        elem.HideModeForVR = this.HideModeForVR;
                        // Copies parameter references into the target list, so both elements then
                        // share the same entries.
                        elem.ExternParameters.Clear();
                        // Because the target list is cleared first, its earlier entries are
                        // dropped. For example, a target with 2 parameters copied from a source
                        // with 1 ends with exactly 1.
                        elem.ExternParameters.AddRange(this.ExternParameters);
                }
                #endregion
                #endregion
        }
        #endregion
}

}
