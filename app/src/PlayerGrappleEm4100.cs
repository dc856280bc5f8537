/*
 * Handles the player's grab by the low-health variant of this enemy. Its awake registers no tag
 * handler and only caches the player's character status. clearVariables runs the base reset and
 * then clears every FSM unit variable listed for this grab.
 */
using via;
using via.attribute;
using via.motion;

namespace app
{
    /// <summary>ノーマル敵（センチネル（低体力））用プレイヤー掴まれ処理</summary>
    [MenuCategory("Behavior/Player/")]
    public class PlayerGrappleEm4100 : PlayerGrappleBase
    {
        /// <summary>キャラステータス</summary>
        protected ICharacterStatus myStatus;

        /// <summary>
        /// awake
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            // コンポーネント取得
            this.myStatus = Util.getCharacterStatus<ICharacterStatus>(GameObject);
        }

        /// <summary>
        /// @override
        /// </summary>
        /// <param name="MotionManager"></param>
        public override void clearVariables(MotionManager MotionManager)
        {
            base.clearVariables(MotionManager);
            if (MotionManager != null)
            {
                // These resets run after the base reset. Each listed unit hash has its FSM
                // variable zeroed and its motion variable reset, and a null manager skips both.
                Em4100Grapple.Hash.Fsm.Units.ForEach(hash => { MotionManager.resetMotionFsmVariable(hash, 0); });
                Em4100Grapple.Hash.Fsm.Units.ForEach(hash => { MotionManager.resetMotionVariable(hash); });
            }
        }
    }
}
