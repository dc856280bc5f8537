/*
 * A flow-machine action that requests a named game event rooted at the owner's transform. The
 * request goes through the owner's GameEventAction, or through GameManager when that component is
 * absent. Callbacks on the request write optional global bools when the event ends, and when
 * configured, also on each per-target end. The end callback marks the event finished and reports
 * the owner's flow hash to GameFlowFsmManager. update ends the action once that mark is set,
 * unless NoWaitActionEnd already ended it in start.
 */
using System;
using via;
using via.fsm;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// ゲームイベントを任意の場所から任意の場所へセットする
    /// </summary>
    [DisplayName("appFsm.GameEventSet")]
    public class GameEventSet : via.fsm.Action
    {
        /// <summary>
        /// Sentinel meaning no flow hash was read. eventEnd skips the report while FlowHash holds
        /// this value.
        /// </summary>
        private const uint InvalidFlowHash = uint.MaxValue;

        private string EventName;
        
        /// <summary>
        /// イベント再生リクエストのパラメーター
        /// </summary>
        public GameEventManager.SelectableEventName GameEventName = new GameEventManager.SelectableEventName();

        [GlobalUserDataId]
        public Guid EventEndFsmBoolId;

        public bool EventEndFsmBoolValue = false;

        [GlobalUserDataId]
        public Guid EventFirstEndFsmBoolId;

        public bool EventFirstEndFsmBoolValue = false;

        [Description("イベントの終了を待たずにActionEndする")]
        public bool NoWaitActionEnd = false;

        [Description("ゲームフロー進行ハッシュを返さない")]
        public bool FlowHashNoSend = false;

        public override void start(ActionArg arg)
        {
            // An empty selection leaves EventName as it was from an earlier start, which is null
            // before the first start.
            if (GameEventName.Name != "")
                EventName = GameEventName.Name;

            IsGameEventEnd = false;

            GameEventAction = arg.OwnerGameObject.getComponent<GameEventAction>();

            GameEventRoot = arg.OwnerGameObject.Transform;

            var gameFlow = arg.OwnerGameObject.getComponent<ActiveControlBase>();
            if (gameFlow != null)
            {
                FlowHash = gameFlow.FlowHash;
            }

            if (EventEndFsmBoolId != Guid.Empty)
            {
                // The per-target callback is attached only when both bool IDs are set. With only
                // the first-end ID set, no bool is written at all.
                if (EventFirstEndFsmBoolId != Guid.Empty)
                {
                    //callBack付きのイベント
                    requestEvent((name, result) =>
                    {
                        GameManager.setFsmGlobalBoolValueId(EventEndFsmBoolId, EventEndFsmBoolValue, GameManager.getUserVariablesHub(arg));

                        eventEnd(result);
                    },
                    (name, target, result) =>
                    {
                        GameManager.setFsmGlobalBoolValueId(EventFirstEndFsmBoolId, EventFirstEndFsmBoolValue, GameManager.getUserVariablesHub(arg));
                    });
                }
                else
                {
                    //callBack付きのイベント
                    requestEvent((name, result) =>
                    {
                        GameManager.setFsmGlobalBoolValueId(EventEndFsmBoolId, EventEndFsmBoolValue, GameManager.getUserVariablesHub(arg));

                        eventEnd(result);
                    });
                }
            }
            else
            {
                //普通のイベント
                requestEvent((name, result) =>
                {
                    eventEnd(result);
                });
            }

            // Ending here does not cancel the request: eventEnd still runs later and still reports
            // the flow hash.
            if (NoWaitActionEnd)
            {
                arg.notifyActionEnd();
            }
        }

        private void eventEnd(bool result)
        {
            IsGameEventEnd = true;

            if (FlowHashNoSend == true)
            {
                return;
            }

            // Both the sentinel and a missing manager instance skip the report, so a flow whose
            // owner has no ActiveControlBase never receives this event's end.
            if (FlowHash != InvalidFlowHash && SingletonBehavior<GameFlowFsmManager>.Instance != null)
            {
                SingletonBehavior<GameFlowFsmManager>.Instance.sendEventEnded(FlowHash);
            }
        }

        public override void update(ActionArg arg)
        {
            if (NoWaitActionEnd == false && IsGameEventEnd == true)
                arg.notifyActionEnd();
        }

        // -----------------------
        //内部処理

        private void requestEvent(GameEventManager.EventEndDelegate endHandler, GameEventManager.EventEndEachDelegate endEachHandler = null)
        {
            // When GameEventAction is present, the handlers are attached only if it returns a
            // handle. If it returns null, no callback runs and update keeps waiting on
            // IsGameEventEnd.
            if (GameEventAction != null)
            {
                GameEventManager.Handle handle = GameEventAction.requestEvent(EventName, GameEventRoot);

                if (handle != null)
                {
                    handle.EndHandler += endHandler;
                    if (endEachHandler != null)
                    {
                        handle.EndEachHandler += endEachHandler;
                    }
                }
            }
            else
            {
                GameManager.requestEvent(EventName, GameEventRoot, endHandler, endEachHandler);
            }
        }

        private uint FlowHash = InvalidFlowHash;
        [Hide]
        public bool IsGameEventEnd;
        private GameEventAction GameEventAction;
        private via.Transform GameEventRoot;
    }
}
