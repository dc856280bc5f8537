/*
 * Base for Em0030 actions. setup runs the shared enemy setup and also stores the owner's enemy
 * status in a private field, and isPermitToNext defers to the shared category-based cancel rule.
 */
using via;
using via.motion;
using app.Command;

namespace app {

namespace Em0030.Action {

    //========================================================================================================
    /// <summary>
    /// Em0030 Actionベース
    /// </summary>
    public abstract class Base : EnemyCommandActionBase
    {
        // メンバ変数
        private IEnemyStatus EmStatus;

        /// <summary>
        /// 初期化
        /// (◆)各Actionで必要初期化処理
        /// </summary>
        public override void setup(GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);
            EmStatus = Util.getCharacterStatus<IEnemyStatus>(owner);
        }


        public override bool isPermitToNext(ActionCode next)
        {
            return base.isPermitToNext(next);
        }
    }

} // Em0030.Action
} // app
