/*
 * Shared enemy damage action with ID 1 and Category 3. A request first has the enemy action
 * controller apply the damage motion variables, then requests the DamageStand tag, which
 * registerProcess binds to the base DamageStand motion group.
 */
using via.motion;
using app.Command;

namespace app {

    //========================================================================================================
    /// <summary>
    /// エネミー用 ダメージAction
    /// </summary>
    public class EnemyDamageAction : EnemyCommandActionBase
    {
        public static readonly uint Tag = MotionDelegate.makeHash("DamageStand");

        // すべてのエネミーによって共通のアクションID
        public override int ID { get { return 1; } }
        public override int Category { get { return 3; } }
        
        public override bool request( ActionCode actionCode ) {
            // Variables are applied before the request, so they are in place when the damage
            // motion is requested.
            applyDamageVariable();
            return requestAction( Tag );
        }

        //--------------------------------------------------------------------------
        public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
        {
            registerAnimAndHash( param, Tag, MotionGroupIDList.embase.DamageStand );
        }

        protected void applyDamageVariable()
        {
            enemyActionController.applyDamageVariables();
        }

    }

} //app
