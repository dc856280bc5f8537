/*
 * Shared enemy death action with ID 2 and Category 3. isPermitToNext returns false for every next
 * action, so nothing can replace it once it runs. A request turns off automatic action end,
 * applies the dead variables through the controller and requests the Dead tag.
 */
using via.motion;
using app.Command;

namespace app {

    //========================================================================================================
    /// <summary>
    /// エネミー用 死亡Action
    /// </summary>
    public class EnemyDeadAction : EnemyCommandActionBase
    {
        public static readonly uint Tag = MotionDelegate.makeHash("Dead");

        // すべてのエネミーによって共通のアクションID
        public override int ID { get { return 2; } }
        public override int Category { get { return 3; } }

        //--------------------------------------------------------------------------
        public override bool isPermitToNext( ActionCode next )
        {
            //一回だけ行動いうパターンがあるので、何を実行しても遷移させない
            return false;
        }
        
        public override bool request( ActionCode actionCode ) {

            IsAutoActionEnd = false;

            applyDeadVariable();

            return requestAction( Tag );
        }

        protected void applyDeadVariable()
        {
            enemyActionController.applyDeadVariables();
        }


    }

} //app
