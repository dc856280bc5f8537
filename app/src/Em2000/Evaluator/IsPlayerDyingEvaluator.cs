/*
 * Reports whether the player is dying, using the status fetched once in setup.
 */
using via;

namespace app.Em2000.Evaluator
{
    /// <summary>
    /// プレイヤーが瀕死状態か判定するやつ
    /// </summary>
    public class IsPlayerDyingEvaluator : app.AI.CommonEvaluator.ConditionBase
    {
        private GameObject Player;
        private IPlayerStatus PlayerStatus;
        
        public override void setup()
        {
            base.setup();

            Player = GameManager.getPlayer();
            // With no player at setup time, PlayerStatus stays null and condition returns false
            // until setup runs again.
            if(Player != null)
            {
                PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(Player);
            }
        }

        protected override bool condition()
        {
            if (PlayerStatus == null)
            {
                return false;
            }

            return PlayerStatus.isDying;
        }
    }
}
