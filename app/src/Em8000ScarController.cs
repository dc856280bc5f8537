/*
 * Drives scar appearance on a character that has a body mesh and an optional head mesh. Breaking a
 * part sets its damage rate to 1, and recovering eases it down toward a floor over a set number of
 * seconds. Each update advances one MaterialController per PartType and writes the head value as a
 * float and the four limb values as a Float4 into shader variables that doStart located by name.
 * It raises OnRecoverCompletely when a part's recovery ends. Breaks and recoveries also queue
 * timeline frames, and update applies at most one per pass. doAwake must run first, because
 * doStart scans the meshes that doAwake fetched.
 */
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.render;
using via.timeline;

namespace app
{
    [UpdateOrder(10)]
    public class Em8000ScarController : DoomsBehavior
    {
        #region private/protected defines
        /// <summary>
        /// Holds one part's damage rate. setBreak sets it to 1 and cancels any recovery, and
        /// startRecover starts an up-counting timer whose ratio drives the rate toward MinRate.
        /// CurrentRate starts at the float default 0, so a part that was never broken reads 0,
        /// which is below the floor.
        /// </summary>
        private class MaterialController
        {
            private TinyTimer Timer = new TinyTimer();
            private float CurrentRate;
            private float MinRate;
            public float value { get { return CurrentRate; } }
            /// <summary>
            /// The setter clamps into 0..1, so a MinValue of 1.5 is stored as 1 and -0.2 as 0.
            /// </summary>
            public float minValue
            {
                get
                {
                    return MinRate;
                }
                set
                {
                    MinRate = MathEx.clamp01(value);
                }
            }

            /// <summary>
            /// True only for the update pass in which the timer ran out, because update resets it
            /// first; callers must read it right after calling update.
            /// </summary>
            public bool isUpdateFinished { get; set; }

            public void startRecover(float sec)
            {
                // A recovery already running is not restarted, so repeated calls neither reset its
                // progress nor change its length.
                if (Timer.isSet)
                {
                    return;
                }

                Timer.set(sec, false, TinyTimer.Mode.Up);
            }

            public void setBreak()
            {
                Timer.clear();
                CurrentRate = 1.0f;
            }

            public void update()
            {
                isUpdateFinished = false;

                if (Timer.isSet)
                {
                    Timer.update();
                    // The rate is recomputed each pass from the fixed endpoints 1.0 and MinRate by
                    // the timer ratio, not stepped from the previous value.
                    CurrentRate = curve.easeOutCubic(1.0f, MinRate, Timer.timerRatio);
                    if (Timer.isOver)
                    {
                        // Clearing the timer leaves CurrentRate at its last computed value, and
                        // later updates skip this block until the part is broken or recovered
                        // again.
                        Timer.clear();
                        isUpdateFinished = true;
                    }
                }
            }
        }

        /// <summary>
        /// A material slot and a variable slot within one mesh, collected by addMaterialIndices and
        /// consumed by applyMaterialValue.
        /// </summary>
        private class Index
        {
            public uint MaterialIndex;
            public uint VariableIndex;

            public Index(uint matIndex, uint varIndex)
            {
                MaterialIndex = matIndex;
                VariableIndex = varIndex;
            }
        }
        #endregion

        #region publics
        // 部位の種類
        public enum PartType
        {
            /// <summary>
            /// Values run from 0 to 4 and are used directly as indices into Controllers; doAwake
            /// creates one controller per value, so a new value gets its own controller.
            /// </summary>
            LeftLeg,
            RightLeg,
            LeftArm,
            RightArm,
            Head,
        }

        // 傷跡を制御するためのタイムラインのフレーム
        private enum TimelineFrame
        {
            /// <summary>
            /// Each value is cast to float and written as the timeline's Frame. Normal is queued
            /// beneath any other reservation, so it is the last frame applied.
            /// </summary>
            Normal = 0,
            RecoverHead = 1,
            RecoverRightArm = 2,
            RecoverLeftArm = 3,
            RecoverRightLeg = 4,
            RecoverLeftLeg = 5,
            BreakRightLeg = 6,
            BreakLeftLeg = 7,
        }
        #endregion

        #region serialize fields
        /// <summary>
        /// Duration in seconds passed to each controller's startRecover.
        /// </summary>
        [DataMember]
        [Description("何秒かけて回復するか")]
        private float SecRecoverParts = 5.0f;
        /// <summary>
        /// Read only in doAwake, when each controller is created.
        /// </summary>
        [DataMember]
        [Description("マテリアルの最小値(これ以下には回復しない)")]
        private float MinValue = 0.1f;

        /// <summary>
        /// The part used by testBreak and testRecover.
        /// </summary>
        [VolatileDataMember]
        [Description("テスト用の部位")]
        private PartType TestPart;
        #endregion

        #region private fields
        private List<MaterialController> Controllers = new List<MaterialController>();
        private Mesh BodyMesh;
        private Mesh HeadMesh;

        [DataMember]
        [Description("頭のオブジェクト")]
        private GameObjectRef HeadMeshObj;
        [DataMember]
        [Description("通常の傷跡を制御するためのタイムライン入りGameObject")]
        private GameObjectRef TimelineObj;

        /// <summary>
        /// Filled by Enum.GetValues in doAwake; update and startRecoverAll iterate it, so they need
        /// doAwake to have run.
        /// </summary>
        private Array PartTypeArray;
        private List<Index> HeadIndices = new List<Index>();
        private List<Index> BodyIndices = new List<Index>();
        private List<Index> ClothIndices = new List<Index>();
        /// <summary>
        /// Components are x = right arm, y = left arm, z = right leg, w = left leg. ClothValue uses
        /// the same layout, and its components are only ever set to 1, by breakPart.
        /// </summary>
        private Float4 SkinValue = Float4.Zero;
        private Float4 ClothValue = Float4.Zero;
        /// <summary>
        /// Used as a stack: update removes entries from the end.
        /// </summary>
        private List<TimelineFrame> ReservedFrames = new List<TimelineFrame>();
        private Timeline ScarTimeline;
        private RenderTargetOperator[] Operators;
        /// <summary>
        /// Starts as a no-op lambda, so update can invoke it without a null check.
        /// </summary>
        public event Action<PartType> OnRecoverCompletely = (_ => { });

        private StampController StampCtrl;
        /// <summary>
        /// Set after the render target operators were asked to redraw; the next update pass spends
        /// itself clearing this flag instead of taking a frame.
        /// </summary>
        private bool IsWaitOperatorFinish;

        private ObjectEffectManager ObjEffMgr;
        #endregion

        #region methods
        /// <summary>
        /// 指定した部位にダメージ表現を行う
        /// </summary>
        /// <param name="type">部位の種類</param>
        public void breakPart(PartType type)
        {
            // The enum value indexes Controllers directly, which requires doAwake to have
            // populated the list.
            Controllers[(int)type].setBreak();

            EffectID id = null;
            switch(type)
            {
            // The head has no cloth channel and reserves no timeline frame. Arms also reserve
            // none; only legs queue a break frame.
            case PartType.Head:
                id = BreakEffect.Head;
                break;

            case PartType.RightArm:
                ClothValue.x = 1;
                id = BreakEffect.RightArm;
                break;

            case PartType.LeftArm:
                ClothValue.y = 1;
                id = BreakEffect.LeftArm;
                break;

            case PartType.RightLeg:
                ClothValue.z = 1;
                reserveTimelineFrame(TimelineFrame.BreakRightLeg);
                id = BreakEffect.RightLeg;
                break;

            case PartType.LeftLeg:
                ClothValue.w = 1;
                reserveTimelineFrame(TimelineFrame.BreakLeftLeg);
                id = BreakEffect.LeftLeg;
                break;
            }

            // The whole cloth Float4 is rewritten, so parts broken earlier stay at 1.
            applyMaterialValue(BodyMesh, ClothIndices, ClothValue);

            // id remains null only for a type that matches no case.
            if(id != null && ObjEffMgr != null)
            {
                ObjEffMgr.requestEffect(id);
            }
        }

        /// <summary>
        /// 指定した部位の傷跡の回復を始める
        /// </summary>
        /// <param name="type">部位の種類</param>
        public void startRecoverPart(PartType type)
        {
            // If this part is already recovering, startRecover returns early, but a recover frame
            // is still reserved.
            Controllers[(int)type].startRecover(SecRecoverParts);

            reserveRecoverTimelineFrame(type);
        }

        /// <summary>
        /// 全ての部位の傷跡を回復し始める
        /// </summary>
        public void startRecoverAll()
        {
            foreach(var controller in Controllers)
            {
                controller.startRecover(SecRecoverParts);
            }

            // On an empty queue this yields [Normal, RecoverLeftLeg, RecoverRightLeg,
            // RecoverLeftArm, RecoverRightArm, RecoverHead], so update applies RecoverHead first
            // and Normal last.
            foreach(PartType type in PartTypeArray)
            {
                reserveRecoverTimelineFrame(type);
            }
        }

        // 開始
        protected override void doAwake()
        {
            base.doAwake();

            // 部分を回復させるためのインスタンス作成
            PartTypeArray = Enum.GetValues(typeof(PartType));
            // One controller per PartType value, added in enum order so index and value match.
            int size = PartTypeArray.Length;
            for(int i = 0; i < size; i++)
            {
                MaterialController controller = new MaterialController()
                {
                    minValue = MinValue,
                };
                Controllers.Add(controller);
            }

            // May be null. addMaterialIndices then adds no indices, so later writes to the body
            // loop over empty lists.
            BodyMesh = GameObject.getComponent<Mesh>();

            GameObject headMeshObj = HeadMeshObj.Target;
            if (headMeshObj != null)
            {
                HeadMesh = headMeshObj.getComponent<Mesh>();
            }

            // Collected from this object and its children; update asks each to redraw after it
            // sets a non-Normal frame.
            Operators = Util.getComponentsInGameObjectOrChildren<RenderTargetOperator>(GameObject);
            StampCtrl = GameObject.getComponent<StampController>();
            ObjEffMgr = GameObject.getComponent<ObjectEffectManager>();
        }

        // 開始
        protected override void doStart()
        {
            base.doStart();

            // マテリアルのインデックスを取得
            addMaterialIndices(BodyMesh, MaterialName.Skin, VariableName.FixDamageRate, BodyIndices);
            // Both skin variables go into one list, so a single Float4 write in update sets both.
            addMaterialIndices(BodyMesh, MaterialName.Skin, VariableName.FixDamageRateVs, BodyIndices);
            addMaterialIndices(BodyMesh, MaterialName.Cloth, VariableName.FixDamageRate, ClothIndices);
            addMaterialIndices(BodyMesh, MaterialName.Cloth, VariableName.FixDamageRateVs, ClothIndices);
            // A null material name matches every material on the head mesh.
            addMaterialIndices(HeadMesh, null, VariableName.FixDamageRate, HeadIndices);

            // タイムライン関連の設定
            if (!TimelineObj.IsEmpty)
            {
                GameObject timelineObject = TimelineObj.Target;
                if (timelineObject != null)
                {
                    TimeLineKicker kick = timelineObject.getComponent<TimeLineKicker>();
                    if (kick != null)
                    {
                        // The kicker is started first; setting PlaySpeed to 0 afterwards keeps the
                        // timeline at whatever Frame update writes instead of letting it advance.
                        kick.requestKick();
                    }

                    ScarTimeline = timelineObject.getComponent<Timeline>();
                    if (ScarTimeline != null)
                    {
                        ScarTimeline.PlaySpeed = 0f;
                    }
                }
            }
        }

        // 更新
        public override void update()
        {
            base.update();

            // Iterates enum values and indexes Controllers by cast, keeping part and controller
            // aligned.
            foreach (PartType type in PartTypeArray)
            {
                MaterialController controller = Controllers[(int)type];
                controller.update();

                if (controller.isUpdateFinished)
                {
                    // Fires once per finished recovery, in the same pass its timer ran out.
                    OnRecoverCompletely(type);
                }
            }

            // マテリアルの値を設定しに行く
            {
                if (HeadMesh != null)
                {
                    MaterialController controller = Controllers[(int)PartType.Head];
                    // The head uses one float, written to every matching head variable.
                    applyMaterialValue(HeadMesh, HeadIndices, controller.value);
                }

                if (BodyMesh != null)
                {
                    SkinValue.x = Controllers[(int)PartType.RightArm].value;
                    SkinValue.y = Controllers[(int)PartType.LeftArm].value;
                    SkinValue.z = Controllers[(int)PartType.RightLeg].value;
                    SkinValue.w = Controllers[(int)PartType.LeftLeg].value;

                    // The same Float4 reaches both the FixDamageRate and FixDamageRate_vs indices
                    // on the skin material.
                    applyMaterialValue(BodyMesh, BodyIndices, SkinValue);
                }
            }

            // タイムラインの値を回復に合わせて設定しに行く
            {
                // This return ends update; nothing follows the timeline block.
                if(ReservedFrames.Count <= 0)
                {
                    return;
                }

                // The pass after a redraw request only renews the stamp wait and consumes no
                // frame, giving the operators one update to draw.
                if(IsWaitOperatorFinish)
                {
                    IsWaitOperatorFinish = false;
                    if (StampCtrl != null)
                    {
                        StampCtrl.requestWait();
                    }
                    return;
                }

                // Takes the newest reservation. Example: breakPart(RightLeg) on an empty queue
                // gives [Normal, BreakRightLeg]. Pass 1 sets frame 6 and requests redraws, pass 2
                // clears the wait, and pass 3 sets frame 0 and stops.
                int index = ReservedFrames.Count - 1;
                TimelineFrame frame = ReservedFrames[index];

                // Removed before the null check, so the queue still drains when there is no
                // timeline.
                ReservedFrames.RemoveAt(index);

                if(ScarTimeline == null)
                {
                    return;
                }

                ScarTimeline.Frame = (float)frame;

                // Normal ends a sequence, so it triggers neither a redraw nor a wait.
                if(frame == TimelineFrame.Normal)
                {
                    return;
                }

                // フレームを変更したら、各マテリアルのRTOを再描画リクエストする
                foreach(var ope in Operators)
                {
                    ope.requestDraw();
                }

                // RTOが描画します完了するまで次のフレームまで遷移しない
                IsWaitOperatorFinish = true;

                // リソース生成完了までスタンプから帰ってこないようにさせる
                if (StampCtrl != null)
                {
                    StampCtrl.requestWait();
                }
            }
        }

        /// <summary>
        /// 指定したマテリアルに関係するインデックスを取得する
        /// </summary>
        /// <param name="mesh">インデックスを所持するメッシュ</param>
        /// <param name="materialName">インデックスを取得したいマテリアルの名前</param>
        /// <param name="variableName">インデックスを取得したい変数の名前</param>
        /// <param name="list">インデックスを追加するリスト</param>
        private void addMaterialIndices(Mesh mesh, string materialName, string variableName, List<Index> list)
        {
            if (mesh == null)
            {
                return;
            }
            // Whitespace or null variable names add nothing, since no lookup is attempted.
            if (string.IsNullOrWhiteSpace(variableName))
            {
                return;
            }
            if (list == null)
            {
                return;
            }

            uint size = (uint)mesh.MaterialNames.Count;
            for (uint i = 0; i < size; i++)
            {
                // An empty or whitespace material name skips this filter, so every material is
                // scanned.
                if (!string.IsNullOrWhiteSpace(materialName))
                {
                    if (mesh.MaterialNames[(int)i] != materialName)
                    {
                        continue;
                    }
                }

                // Every variable with an exactly matching name adds one Index. Calling this twice
                // with the same arguments adds duplicates, which only rewrite the same slot.
                for (uint variableIndex = 0; variableIndex < mesh.getMaterialVariableNum(i); variableIndex++)
                {
                    if (mesh.getMaterialVariableName(i, variableIndex) != variableName)
                    {
                        continue;
                    }

                    Index index = new Index(i, variableIndex);
                    list.Add(index);
                }
            }
        }

        /// <summary>
        /// マテリアルにfloat値を適用させる
        /// </summary>
        /// <param name="mesh">適用させるメッシュ</param>
        /// <param name="list">インデックスリスト</param>
        /// <param name="value">値</param>
        private void applyMaterialValue(Mesh mesh, List<Index> list, float value)
        {
            // An empty list writes nothing, which is how a null mesh, which never gets indices,
            // goes untouched.
            foreach (Index index in list)
            {
                mesh.setMaterialFloat(index.MaterialIndex, index.VariableIndex, value);
            }
        }

        /// <summary>
        /// マテリアルにfloat4値を適用させる
        /// </summary>
        /// <param name="mesh">適用させるメッシュ</param>
        /// <param name="list">インデックスリスト</param>
        /// <param name="value">値</param>
        private void applyMaterialValue(Mesh mesh, List<Index> list, Float4 value)
        {
            foreach (Index index in list)
            {
                mesh.setMaterialFloat4(index.MaterialIndex, index.VariableIndex, value);
            }
        }
        #endregion

        #region timeline methods
        /// <summary>
        /// 指定した部位の回復後の傷跡のリソースを生成するためにタイムラインにセットしておく
        /// </summary>
        /// <param name="type">部位の種類</param>
        private void reserveRecoverTimelineFrame(PartType type)
        {
            // Normal remains only for a type that matches no case.
            TimelineFrame frame = TimelineFrame.Normal;
            switch(type)
            {
            case PartType.Head:
                frame = TimelineFrame.RecoverHead;
                break;
            case PartType.LeftArm:
                frame = TimelineFrame.RecoverLeftArm;
                break;
            case PartType.LeftLeg:
                frame = TimelineFrame.RecoverLeftLeg;
                break;
            case PartType.RightArm:
                frame = TimelineFrame.RecoverRightArm;
                break;
            case PartType.RightLeg:
                frame = TimelineFrame.RecoverRightLeg;
                break;
            }

            reserveTimelineFrame(frame);
        }

        /// <summary>
        /// 指定したタイムラインフレームをリザーブしておく
        /// </summary>
        /// <param name="frame">指定したいフレーム</param>
        private void reserveTimelineFrame(TimelineFrame frame)
        {
            // Normal is pushed at the bottom only when the queue is empty, so each run of
            // reservations finishes by returning the timeline to Normal.
            if(ReservedFrames.Count == 0)
            {
                ReservedFrames.Add(TimelineFrame.Normal);
            }

            ReservedFrames.Add(frame);
        }
        #endregion

        #region effects
        // 壊れエフェクト
        private class BreakEffect
        {
            /// <summary>
            /// Passed to ObjectEffectManager.requestEffect by breakPart.
            /// </summary>
            public static readonly EffectID Head = new EffectID(0, 1);
            public static readonly EffectID RightArm = new EffectID(0, 2);
            public static readonly EffectID LeftArm = new EffectID(0, 3);
            public static readonly EffectID RightLeg = new EffectID(0, 4);
            public static readonly EffectID LeftLeg = new EffectID(0, 5);
        }
        #endregion

        #region constant fields
        private class MaterialName
        {
            /// <summary>
            /// Compared with == against mesh.MaterialNames in addMaterialIndices.
            /// </summary>
            public static readonly string Skin = "em8000_skin";
            public static readonly string Cloth = "em8000_cloth_damage";
        }

        private class VariableName
        {
            // fix_damage_rateで、全身の傷跡を制御できる
            public static readonly string FixDamageRate = "FixDamageRate";
            // fix_damage_rate_vsは、部位ごとに傷跡を制御できる(rgba)
            public static readonly string FixDamageRateVs = "FixDamageRate_vs";
        }
        #endregion

        // デバッグアクション

        #region debug actions
        [Action]
        private void testBreak()
        {
            breakPart(TestPart);
        }

        [Action]
        private void testBreakAll()
        {
            // Breaks every part in enum order, which also reserves both leg break frames.
            Array partTypes = Enum.GetValues(typeof(PartType));
            var partTypeList = new System.Collections.ArrayList(partTypes);
            foreach (PartType type in partTypeList)
            {
                breakPart(type);
            }
        }

        [Action]
        private void testRecover()
        {
            startRecoverPart(TestPart);
        }

        [Action]
        private void testRecoverAll()
        {
            startRecoverAll();
        }
        #endregion
    }
}
