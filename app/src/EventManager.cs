/*
 * GameEventManager runs named game events that are set up by GameEventSetting children of its own
 * object. At awake it collects those settings, stops them from updating and drawing, and registers
 * with GameManager. requestEvent finds a setting by name, creates a child object carrying a
 * GameEventController, and returns a Handle that passes the controller's start and end
 * notifications on to callers. On each update the manager drops destroyed controllers, runs the
 * rest and drops handles whose event has ended. When debugging is enabled, keys or pad buttons
 * listed in DebugList can start events.
 */
using System.Collections.Generic;

namespace app
{
    /// <summary>
    /// ゲームイベントを管理する
    ///     GameEventSettingを検索　＆　管理
    ///     イベントコントローラーの管理
    /// </summary>
    [via.attribute.MenuCategory("Behavior/Ingame")]
    [via.attribute.UpdateOrder(20)]
    public class GameEventManager : DoomsUpdater
    {
        /// セレクター用にイベント名のリストを生成しておく
        public class SelectableEventName
        {
            [via.attribute.TextEnumSelector("EventNames")]
            public string Name = "";
        }

        /// <summary>
        /// Settings for one debug request: the event name, and an optional object whose Transform
        /// becomes the event root when it is set.
        /// </summary>
        public class DebugParam
        {
            [via.attribute.TextEnumSelector("EventNames")]
            public string Name = "";
            public via.GameObjectRef RootObject = new via.GameObjectRef();
        }

        /// <summary>
        /// イベント再生リクエスト　（イベント名　＆　イベント再生の基準となるオブジェクト）
        /// </summary>
        public class DebugInput : DebugInputValue<DebugParam> { }

        static via.GameObject EventManager;

        /// リクエストされたイベントのハンドルクラス
        public class Handle
        {
            /// <summary>
            /// Controller whose events this handle subscribed to; it is set once in the
            /// constructor.
            /// </summary>
            GameEventController Controller;

            /// <summary>
            /// Set by onEnd, so the manager removes this handle from RunningEventHandles on the
            /// next update that follows the end notification.
            /// </summary>
            public bool isEventEnd { get; private set; }
            public string eventName { get { return EventName; } }

            string EventName = "";
            /// <summary>
            /// Limits StartHandler to one call per handle, including after transferTo has made the
            /// handle listen to a second controller.
            /// </summary>
            bool IsStarted = false;

            /// <summary>
            /// All three events start as empty delegates, so raising them needs no null check;
            /// clear() puts them back in this state.
            /// </summary>
            public event GameEventManager.EventStartDelegate StartHandler = delegate { };

            public event GameEventManager.EventEndDelegate EndHandler = delegate { };

            public event GameEventManager.EventEndEachDelegate EndEachHandler = delegate { };

            /// <summary>
            /// The handle subscribes to the controller here, so the controller's event lists keep a
            /// reference to the handle for as long as it is subscribed.
            /// </summary>
            public Handle(string name, GameEventController controller)
            {
                EventName = name;
                Controller = controller;

                controller.StartHandler += onStart;
                controller.EndHandler += onEnd;
                controller.EndEachHandler += onEndEach;
            }

            /// <summary>
            /// Subscribes this handle to the other handle's controller, then unsubscribes it from
            /// its own, so this handle's listeners hear the other event's start and end. The
            /// callbacks pass this handle's own name, so a handle for event A that is moved to B
            /// reports B's end under the name A.
            /// </summary>
            public void transferTo(Handle handle)
            {
                handle.Controller.StartHandler += onStart;
                handle.Controller.EndHandler += onEnd;
                handle.Controller.EndEachHandler += onEndEach;

                Controller.StartHandler -= onStart;
                Controller.EndHandler -= onEnd;
                Controller.EndEachHandler -= onEndEach;
            }

            /// <summary>
            /// Removes all outside subscribers but keeps the handle wired to its controller; the
            /// debug path does this before it replaces DebugHandle.
            /// </summary>
            public void clear()
            {
                StartHandler = delegate { };
                EndHandler = delegate { };
                EndEachHandler = delegate { };
            }

            /// <summary>
            /// The name the controller passes in is ignored, so subscribers always receive this
            /// handle's own event name.
            /// </summary>
            void onStart(string name)
            {
                if (IsStarted == false)
                {
                    StartHandler(eventName);
                    IsStarted = true;
                }
            }
            /// <summary>
            /// Subscribers are notified before isEventEnd is set, so a handler that reads the
            /// handle still sees the event as running.
            /// </summary>
            void onEnd(string name, bool result)
            {
                EndHandler(eventName, result);
                isEventEnd = true;
            }
            void onEndEach(string name, via.GameObject target, bool result)
            {
                EndEachHandler(eventName, target, result);
            }
        }

        public delegate void EventStartDelegate(string eventName);

        public delegate void EventEndDelegate(string eventName, bool result);

        public delegate void EventEndEachDelegate(string eventName, via.GameObject target, bool result);

        /// <summary>
        /// Turns the DebugList polling in doUpdateNextStart on or off.
        /// </summary>
        [via.attribute.VolatileDataMember]
        [via.attribute.Description("デバッグ機能有効にするか？")]
        bool IsEnableDebug;

        /// <summary>
        /// Filled once in doAwake. requestEvent searches it in order, so when two settings share a
        /// name the first child wins.
        /// </summary>
        List<GameEventSetting> EventSettings = new List<GameEventSetting>();

        /// <summary>
        /// Controllers whose process() is called each update; entries that compare equal to null
        /// are removed before that call.
        /// </summary>
        List<GameEventController> RunningEventControllers = new List<GameEventController>();

        /// <summary>
        /// Handles of events that are still running. requestEventFromOtherEvent searches this list,
        /// and entries are removed once isEventEnd is set.
        /// </summary>
        List<Handle> RunningEventHandles = new List<Handle>();

        [via.attribute.DataMember]
        [via.attribute.Description("イベントのテスト呼び出しができます")]
        List<DebugInput> DebugList = new List<DebugInput>();

        /// <summary>
        /// Most recent handle created from DebugList; it is cleared and replaced when another debug
        /// entry fires.
        /// </summary>
        Handle DebugHandle = null;

        /// <summary>
        /// 指定の名前のイベントをリクエストする
        /// </summary>
        /// <param name="eventName">イベント名</param>
        /// <param name="root">基準オブジェクトのTransform (nullなら基準無し）</param>
        /// <returns>ハンドルクラス</returns>
        public Handle requestEvent(string eventName, via.Transform root, bool isPreview = false)
        {
            GameEventSetting setting = EventSettings.Find(s => s.eventName == eventName);
            if(setting == null)
            {
                return null;
            }
            
            // The controller object is named after the event and parented under the manager's
            // object.
            via.GameObject obj = via.GameObject.create(eventName + "_Controller");
            obj.Transform.Parent = GameObject.Transform;
            GameEventController controller = obj.createComponent<GameEventController>();
            if(controller != null)
            {
                RunningEventControllers.Add(controller);

                // This only stores the setting and root and enters Loading; the event itself
                // starts during later process() calls from doUpdateNextStart.
                controller.requestSetup(setting, root);

                if( setting.isBlackOutStart )
                {
                    // ENEMYキラーやアイテム取得と被っており挙動的に品質が低いので暫定的に秒殺する
                    BlackOutManager.Instance.setupFadeTime(0.0f);
                    BlackOutManager.Instance.requestFadeOut_forEvent(BlackOutManager.FadeColorEnum.Black, false);
                }

                var handle = new Handle(eventName, controller);

                RunningEventHandles.Add(handle);

                // The setting's object updates only while this controller lives; the controller's
                // doOnDestroy raises OnDestroyHandler, which switches updating off again.
                via.GameObject settingRoot = setting.GameObject;
                settingRoot.UpdateSelf = true;
                controller.OnDestroyHandler += () => {
                    settingRoot.UpdateSelf = false;
                }; 

                return handle;
            }
            // Reached when createComponent returns no controller.
            return null;
        }

        /// <summary>
        /// 指定の名前のイベントをリクエストした上で、別のイベントの引継ぎ（ＰＣと違うプレイヤーから遷移してきた時は多分こっち
        /// </summary>
        /// <param name="name">イベント名</param>
        /// <param name="root">基準オブジェクトのTransform (nullなら基準無し）</param>
        /// <param name="otherEventName">引継ぎイベントの名前</param>
        public Handle requestEventFromOtherEvent(string name, via.Transform root, string otherEventName)
        {
            Handle handle = requestEvent(name, root);
            if(handle == null)
            {
                return null;
            }

            // 引き継ぎ元を検索
            Handle otherEventHandle = RunningEventHandles.Find(h => h.eventName == otherEventName);
            if(otherEventHandle != null)
            {
                // イベント制御の引き継ぎ
                otherEventHandle.transferTo(handle);
            }

            return handle;
        }

        /// <summary>
        /// プレイヤーがイベントを再生しているのか調べる
        /// </summary>
        static public bool isPlayerEventActive()
        {
            via.GameObject player = GameManager.getPlayer();
            if (player != null)
            {
                var eventControl = player.getComponent<GameEventActionController>();
                if (eventControl != null)
                {
                    return eventControl.isEventActive;
                }
            }
            return false;
        }

        /// <summary>
        /// Only direct children are scanned. Each setting found stays idle, with no update and no
        /// draw, until requestEvent turns updating back on.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            
            foreach (var child in GameObject.Transform.Children)
            {
                var setting = child.GameObject.getComponent<GameEventSetting>();
                if (setting == null)
                {
                    continue;
                }
                EventSettings.Add(setting);

                setting.GameObject.UpdateSelf = false;
                setting.GameObject.DrawSelf = false;
            }

            GameManager.Instance.addGameEventMan(this);
        }

        protected override void doOnDestroy()
        {
            GameManager.Instance.removeGameEventMan(this);
        }

        /// <summary>
        /// The order matters: destroyed controllers are removed before process() is called on them,
        /// and handles whose end fired during this pass are removed right after.
        /// </summary>
        protected override void doUpdateNextStart()
        {
            base.doUpdateNextStart();

            RunningEventControllers.RemoveAll(controller => controller == null);
            RunningEventControllers.ForEach(controller => controller.process());

            RunningEventHandles.RemoveAll(handle => handle.isEventEnd );

            // Each DebugList entry whose key or button went down requests its event. The target
            // object's Transform is used as root when a target is set, and a failed request still
            // replaces DebugHandle with null.
            if (IsEnableDebug)
            {
                foreach (DebugInput debugInput in DebugList)
                {
                    if (debugInput.isSatisfy)
                    {
                        Handle handle;
                        if (debugInput.Value.RootObject.Target != null)
                        {
                            handle = requestEvent(debugInput.Value.Name, debugInput.Value.RootObject.Target.Transform, true);
                        }
                        else
                        {
                            handle = requestEvent(debugInput.Value.Name, null, true);
                        }
                        if (DebugHandle != null)
                        {
                            // This only detaches subscribers of the previous debug handle; the
                            // event it tracks keeps running.
                            DebugHandle.clear();
                            DebugHandle = null;
                        }
                        DebugHandle = handle;
                    }
                }
            }
        }
    }

    /// <summary>
    /// デバッグ呼出し用機能
    /// </summary>
    public class DebugInput
    {
        /// <summary>
        /// Both inputs are checked, and either one going down this frame satisfies the entry.
        /// </summary>
        [via.attribute.Description("デバッグで使用するキーボードキー")]
        public via.hid.KeyboardKey DebugKey;
        [via.attribute.Description("デバッグで使用するパッドボタン")]
        public via.hid.GamePadButton DebugButton;

        /// <summary>
        /// キーが押されたか調べる
        /// </summary>
        public bool isSatisfy
        {
            get
            {
                return MergeDevice.getKeyDown(DebugKey) || MergeDevice.getButtonDown(DebugButton);
            }
        }
    }
    /// <summary>
    /// Pairs a debug trigger with a value of type T. The new() constraint lets the default
    /// constructor create an empty Value that can be edited.
    /// </summary>
    public class DebugInputValue<T> : DebugInput where T : new()
    {
        public T Value;

        public DebugInputValue()
        {
            this.Value = new T();
        }

        public DebugInputValue(T value)
        {
            this.Value = new T();
            this.Value = value;
        }
    }
}
