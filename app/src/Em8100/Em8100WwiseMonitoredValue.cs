/*
 * Publishes two values to Wwise as properties: the enemy's burn state and the current game rank.
 * Each frame, update maps Em8100ActionController.BurnState 0 to 3 onto PropertyBurn and reads the
 * rank from GameManager.
 */
namespace app.Em8100
{
    public class Em8100WwiseMonitoredValue : app.EnemyWwiseMonitoredValue
    {
        public enum PropertyBurn
        {
            None,       // Burn1～も取り得る状態
            Burn1,      // Burn1が取り得る状態
            Burn2,      // Burn2,3が取り得る状態
            Burn3,      // Burn2が取り得る状態

            Max,
        }
        [via.attribute.WwisePropertyAttribute]
        public PropertyBurn BurnProperty = PropertyBurn.None;
        
        public enum GameRank
        {
            Zero,      // レベル０
            One,      // レベル１
            Two,      // レベル２
            Three,      // レベル３
            Four,      // レベル４
            Five,      // レベル５
            Six,      // レベル６
            Seven,      // レベル７
            Eight,      // レベル８
            Nine,      // レベル９
            MAX,
        }
        [via.attribute.WwisePropertyAttribute]
        public GameRank GameRankProperty = GameRank.Zero;

        /// <summary>
        /// Fetched in doAwake. update reads it every frame, so the component must be on the same
        /// game object.
        /// </summary>
        private Em8100ActionController MyAction;

        protected override void doAwake()
        {
            base.doAwake();

            MyAction = GameObject.getComponent<Em8100ActionController>();
        }

        protected override void doStart()
        {
            base.doStart();
        }

        public override void update()
        {
            base.update();

            // A BurnState outside 0 to 3 matches no branch, so BurnProperty keeps its previous
            // value.
            if (MyAction.BurnState == 0)
            {
                BurnProperty = PropertyBurn.None;
            }
            if (MyAction.BurnState == 1)
            {
                BurnProperty = PropertyBurn.Burn1;
            }
            if (MyAction.BurnState == 2)
            {
                BurnProperty = PropertyBurn.Burn2;
            }
            if (MyAction.BurnState == 3)
            {
                BurnProperty = PropertyBurn.Burn3;
            }

            // Casts the rank straight to GameRank, so rank 4 becomes Four. With no GameManager
            // instance, the property is set to MAX.
            GameRankProperty = (GameRank)((GameManager.Instance != null)
                                ? GameManager.Instance.getGameRank()
                                : (int)GameRank.MAX);
        }
    }
}
