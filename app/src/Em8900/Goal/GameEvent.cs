/*
 * Em8900 goal that starts the event named by eventName at the enemy's transform on activation and
 * succeeds on the first process after the event's end callback runs. eventName must be set before
 * activation.
 */
using via;
using app.AI;
using static app.AI.Evaluator;

namespace app.Em8900.Goal
{
    /// <summary>
    /// ゲームイベント終了まで待つ
    /// </summary>
    public class GameEvent : Base
    {
        public string eventName { get; set; }

        protected override void activateOwn()
        {
            base.activateOwn();
            // Reset before the request, so a reactivation waits for the new event's callback.
            IsGameEventEnd = false;

            // Only an end handler is supplied; the per-each handler stays null and the callback's
            // name and result are ignored.
            requestEvent((string name, bool result) => { eventEnd(); });
        }

        protected override bool processOwn()
        {
            if (IsGameEventEnd)
            {
                sendSuccessEvent();
                return true;
            }
            return false;
        }

        /// <summary>
        /// イベント終了
        /// </summary>
        private void eventEnd()
        {
            IsGameEventEnd = true;
        }

        private void requestEvent(GameEventManager.EventEndDelegate endHandler, GameEventManager.EventEndEachDelegate endEachHandler = null)
        {
            GameManager.requestEvent(eventName, Context.GameObject.Transform, endHandler, endEachHandler);
        }


        private bool IsGameEventEnd;
    }
}
