/*
 * FSM action that applies a batch of one-shot game-state toggles from its boolean fields and ends
 * in the same frame. Each feature has an On and an Off flag, and start checks them in a fixed
 * order with On before Off, so ticking both applies On and then Off. Changes go through the pause
 * request API, the GameManager singleton, InteractManager's static flag, and a player lookup for
 * the no-die pair.
 */
namespace app.fsm
{
    [via.attribute.DisplayName("appFsm.SystemSet")]
    public class SystemSet : via.fsm.Action
    {
        public bool GamePauseOn;
        public bool GamePauseOff;
        public bool PlayerMoveOn;
        public bool PlayerMoveOff;
        public bool PlayerNoDieOn;
        public bool PlayerNoDieOff;
        public bool CameraMoveOn;
        public bool CameraMoveOff;
        public bool InteractPauseOn;
        public bool InteractPauseOff;
        public bool ForceInteractMoveOn;
        public bool ForceInteractMoveOff;
        public bool CantOpenInventoryOn;
        public bool CantOpenInventoryOff;

        /// <summary>
        /// Flags left false leave the matching setting untouched, so only ticked features change.
        /// </summary>
        public override void start(via.fsm.ActionArg arg)
        {
            if (GamePauseOn)
            {
                // The pause is requested under the FSM request type, and the release below uses
                // the same type.
                GameManager.requestPause(GameManager.PauseRequestType.FSM);
            }

            if (GamePauseOff)
            {
                GameManager.requestReleasePause(GameManager.PauseRequestType.FSM);
            }

            if (PlayerMoveOn)
            {
                // Player movement and camera changes are both applied on the Base operation layer.
                SingletonBehavior<GameManager>.Instance.setPlayerMoveMotion(true, PlayerDefine.OperationLayer.Base);
            }

            if (PlayerMoveOff)
            {
                SingletonBehavior<GameManager>.Instance.setPlayerMoveMotion(false, PlayerDefine.OperationLayer.Base);
            }

            if (PlayerNoDieOn)
            {
                setPlayerNoDie(true);
            }

            if (PlayerNoDieOff)
            {
                setPlayerNoDie(false);
            }

            if (CameraMoveOn)
            {
                SingletonBehavior<GameManager>.Instance.setPlayerCameraOperatable(true, PlayerDefine.OperationLayer.Base);
            }

            if (CameraMoveOff)
            {
                SingletonBehavior<GameManager>.Instance.setPlayerCameraOperatable(false, PlayerDefine.OperationLayer.Base);
            }

            if (InteractPauseOn)
            {
                SingletonBehavior<GameManager>.Instance.setInteractPauseFlag(true);
            }

            if (InteractPauseOff)
            {
                SingletonBehavior<GameManager>.Instance.setInteractPauseFlag(false);
            }

            if (ForceInteractMoveOn)
            {
                // This is a static flag on InteractManager, so it holds beyond this action until
                // something resets it.
                InteractManager.isForceInteractMove = true;
            }
            if (ForceInteractMoveOff)
            {
                InteractManager.isForceInteractMove = false;
            }
            if (CantOpenInventoryOn)
            {
                SingletonBehavior<GameManager>.Instance.setCantOpenInventoryFlag(true);
            }
            if (CantOpenInventoryOff)
            {
                SingletonBehavior<GameManager>.Instance.setCantOpenInventoryFlag(false);
            }

            arg.notifyActionEnd();
        }
        /// <summary>
        /// Looks up the player object and returns early when none exists, then fetches its
        /// IPlayerOrder component.
        /// </summary>
        private void setPlayerNoDie(bool isEnableNoDie)
        {
            via.GameObject playerObj = GameManager.getPlayer();
            if (playerObj == null)
            {
                return;
            }
            IPlayerOrder order = playerObj.getComponent(typeof(IPlayerOrder)) as IPlayerOrder;
            
        }        
    }
}
