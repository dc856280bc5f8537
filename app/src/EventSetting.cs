/*
 * GameEventSetting describes one event, whose name is the name of its GameObject. At awake it
 * collects the GameEventAction components on its direct children that are enabled and updating,
 * and looks up a TimeLineKickerContainer among its children. It also holds start options, such as
 * an immediate black-out and message IDs, and looks up a root object on first read through either
 * RootID or RootContainer. InteractEventSetting and DoorEventSetting only differ in turning
 * UseRootTransform on in their constructors, which makes that lookup leave the root object null.
 */
using System;
using System.Collections.Generic;

namespace app
{
    [via.attribute.MenuCategory("Behavior/Ingame")]
    public class GameEventSetting : DoomsBehavior
    {
        /// <summary>
        /// When this is true, updateRootObject skips both lookups and rootObject stays null.
        /// </summary>
        [via.attribute.Description("イベント実行者をルートのトランスフォームとして利用するか？")]
        public bool UseRootTransform = false;

        /// <summary>
        /// イベントリクエスト時に事前暗転するかどうか
        /// </summary>
        [via.attribute.Description("イベントリクエスト時に即時暗転して開始するか？")]
        [via.attribute.DataMember]
        bool IsBlackOutStart = false; 

        /// <summary>
        /// Built once in doAwake in child order. Actions that were disabled or not updating at that
        /// moment stay out for the life of the setting.
        /// </summary>
        List<GameEventAction> EventActions = new List<GameEventAction>();

        [via.attribute.MultilineTextBox]
        [via.attribute.DataMember]
        string Comment = "イベント説明";

        [via.attribute.TextEnumSelector("StatusNames")]
        [via.attribute.Description("イベントの開発状態")]
        public string DevStatus = "";

        /// <summary>
        /// Choices for DevStatus; they are not serialized and do not appear in the inspector.
        /// </summary>
        [via.attribute.IgnoreDataMember]
        [via.attribute.Browsable(false)]
        public string[] StatusNames = {
            "", 
            "社内 プレビズ",
            "社内 ボディロック(尺ロック)",
            "社内 全ロック",
            "TELROLOR 仮データ",
            "TELROLOR ボディロック(尺ロック)",
            "TELROLOR 全ロック",
        };

        [via.attribute.Description("基準の座標")]
        public via.vec3 BasePosition = via.vec3.Zero;

        [via.attribute.Description("基準の向き")]
        public via.vec3 BaseAngle = via.vec3.Zero;

        /// <summary>
        /// Checked first in updateRootObject; RootContainer is used only when RootID has no valid
        /// object name.
        /// </summary>
        [via.attribute.Description("基準とするオブジェクト")]
        [via.attribute.DataMember]
        ObjectID RootID = new ObjectID();

        [via.attribute.Description("再生時の基準とするオブジェクトをOBJコンテナから指定")]
        public ObjectManager.SelectableContainerObjectName RootContainer = new ObjectManager.SelectableContainerObjectName();

        /// <summary>
        /// Cache filled by updateRootObject; once it is non-null, it is not looked up again.
        /// </summary>
        via.GameObject RootObject = null;
        public IEnumerable<GameEventAction> eventActions { get { return EventActions; } }

        /// <summary>
        /// GameEventManager matches requests against this value, so renaming the object renames the
        /// event.
        /// </summary>
        public string eventName { get { return GameObject.Name; } }

        /// <summary>
        /// Each read runs the lookup again while the cached object is still null.
        /// </summary>
        public via.GameObject rootObject { get {
                updateRootObject();
                return RootObject;
            }
        }
        /// <summary>
        /// Set in doAwake and can be null; GameEventController checks it before calling kickAll.
        /// </summary>
        public TimeLineKickerContainer timelineKickers { get; private set; }

        // このイベント開始時に暗転しているかどうか
        public bool isBlackOutStart { get { return IsBlackOutStart; } }

        /// <summary>
        /// GameEventController draws these messages when the event's motion starts and skips
        /// entries equal to Guid.Empty.
        /// </summary>
        [via.attribute.MessageId]
        [via.attribute.Description("イベント開始と同時にコールするメッセージのID（字幕、ボイス、フェイシャル連動）")]
        public List<Guid> MessageIDList = new List<Guid>();

        protected override void doAwake()
        {
            base.doAwake();

            foreach (var child in GameObject.Transform.Children)
            {
                var action = child.GameObject.getComponent<GameEventAction>();
                if (action == null)
                {
                    continue;
                }
                if (action.Enabled == false)
                {
                    continue;
                }
                if (action.GameObject.UpdateSelf == false)
                {
                    continue;
                }
                EventActions.Add(action);
            }

            timelineKickers = Util.getComponentInChildren<TimeLineKickerContainer>(GameObject);
        }

        protected override void doStart()
        {
            base.doStart();
        }

        /// <summary>
        /// For example, a RootID with a valid name and UseRootTransform off is found through
        /// ObjectManager. A RootID without a valid name plus a non-empty ContainerName goes through
        /// GameManager.getCharacter instead, which also receives RootID.
        /// </summary>
        private void updateRootObject()
        {
            if (RootObject != null)
            {
                return;
            }

            RootObject = null;
            if (RootID != null && RootID.isValidObjectName)
            {// 文字列は適正か？
                if (UseRootTransform == false)
                {
                    RootObject = ObjectManager.Instance.findObjectWithContainer(RootID);
                }
            }
            else if (RootContainer != null && string.IsNullOrEmpty(RootContainer.ContainerName) == false)
            {// フラグが設定されている
                if (UseRootTransform == false)
                {
                    GameManager.getCharacter(RootID, RootContainer, ref RootObject);
                }
            }
        }
    }

    public class InteractEventSetting : GameEventSetting
    {
        public bool UseMotionParam = false;

        [via.attribute.Description("MotionFsmの開始ステート名")]
        public string InteractMotionFsmState = "InteractStart";

        public MotionManager.MotionParam MotionParam = new MotionManager.MotionParam();

        /// <summary>
        /// With UseRootTransform on by default, no root object is looked up unless the flag is
        /// switched off.
        /// </summary>
        public InteractEventSetting()
        {
            UseRootTransform = true;
        }
    }

    /// <summary>
    /// ドア専用セットアップコンポーネント
    /// 　（ドアがシーングラフ上で移動可能で有るため、事前手当で対応）
    /// </summary>
    public class DoorEventSetting : GameEventSetting
    {
        /// <summary>
        /// As in InteractEventSetting, the default skips the root-object lookup.
        /// </summary>
        public DoorEventSetting()
        {
            UseRootTransform = true;
        }
    }
}
