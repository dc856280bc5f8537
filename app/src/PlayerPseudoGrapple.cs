/*
 * Abstract base that reports grab status for pseudo-skill grabs through IPlayerGrappleStatus.
 * isGrapple is true between startEventActionTask and endEventActionTask, and each of these runs
 * its base step before changing the flag. Subclasses set the movement and aim flags and may
 * override isGuard, which is false by default.
 */
using via;
using via.motion;

namespace app
{
    /// <summary>
    /// 擬似スキル用プレイヤー掴まれ処理ベース
    /// </summary>
    public abstract class PlayerPseudoGrapple : EventActionBehavior, IPlayerGrappleStatus
    {
        /// <summary>掴まれ中か</summary>
        public bool isGrapple { get; private set; }

        /// <summary>移動阻害されているか</summary>
        public bool isForbidMovement { get; protected set; }

        /// <summary>照準移動可能か</summary>
        public bool isGrappleAimEnable { get; protected set; }

        /// <summary>ガード中か</summary>
        public virtual bool isGuard { get { return false; } }

        /// <summary>
        /// @override
        /// </summary>
        protected override void startEventActionTask()
        {
            base.startEventActionTask();
            isGrapple = true;
        }

        /// <summary>
        /// @override
        /// </summary>
        protected override void endEventActionTask()
        {
            base.endEventActionTask();
            isGrapple = false;
        }

        /// <summary>
        /// ゲームオーバー要求
        /// </summary>
        protected void requestGameOver()
        {
            // Only sets the flag on the shared GameManager instance; nothing else ends here, and
            // subclasses decide when to call it.
            GameManager.Instance.setGameOverFlag(true);
        }
    }
}
