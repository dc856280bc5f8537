/*
 * Handles this enemy's grab of the player. On awake it registers the base class's aim-resistance
 * tag handler and caches the player's character status. clearVariables adds to the base reset by
 * clearing every FSM unit variable listed for this grab.
 */
using via;
using via.attribute;
using via.motion;

namespace app
{
    /// <summary>ノーマル敵（センチネル）用プレイヤー掴まれ処理</summary>
    [MenuCategory("Behavior/Player/")]
    public class PlayerGrappleEm4000 : PlayerGrappleBase
    {
        /// <summary>キャラステータス</summary>
        protected ICharacterStatus myStatus;

        /// <summary>
        /// awake
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            addProcess(processAimResistance);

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
                // Each unit hash gets two resets: its FSM variable is set to 0 and its motion
                // variable is reset. With a null manager, only the base reset runs.
                Em4000Grapple.Hash.Fsm.Units.ForEach(hash => { MotionManager.resetMotionFsmVariable(hash, 0); });
                Em4000Grapple.Hash.Fsm.Units.ForEach(hash => { MotionManager.resetMotionVariable(hash); });
            }
        }
    }
}
