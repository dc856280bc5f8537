/*
 * Em0010's attack action, ID 4 and Category 2, requested through Em0010ActionTag.Attack at the
 * default turn speed of 200. Its handler starts the strike marker on enter. While running, it
 * keeps turning toward the target and checks strike marking. It ends the marker on exit.
 */
using via;
using via.motion;

namespace app {

namespace Em0010.Action {

    //========================================================================================================
    /// <summary>
    /// 攻撃Action
    /// </summary>
    public class Attack : Base
    {
        public override int ID { get { return 4; } }
        public override int Category { get { return 2; } }
        /// <summary>
        /// Adds nothing to the category-based cancel rule of EnemyCommandActionBase.
        /// </summary>
        public override bool isPermitToNext( ActionCode next ) {
            return base.isPermitToNext( next );
        }

        //--------------------------------------------------------------------------
        public override bool request( ActionCode actionCode )
        {
            // Unlike Idle and Dead, this action does not bind its tag to a motion group itself;
            // that binding is in Em0010ActionTag.
            return requestEasyAction( Em0010ActionTag.Attack );
        }

        public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
        {
            //-------------------------------------
            // Hash
            param.Hashes.Add( Em0010ActionTag.Attack );

            //-------------------------------------
            // Enter
            param.Enter = (MotionDelegate.HandlerArg arg) => {
                enemyActionController.startStrikeMarker();
            };

            //-------------------------------------
            // Run
            param.Run = ( MotionDelegate.HandlerArg arg ) => {
                const float rotationSpeed = 200.0f;
				// Homing goes through the status check, so a status that disallows homing stops
				// the turn.
				updateHoming(rotationSpeed);

				enemyActionController.isStrikeMarked();
            };

            //-------------------------------------
            // Exit
            param.Exit = ( MotionDelegate.HandlerArg arg ) => {
                enemyActionController.endStrikeMarker();
            };

        }

    }

} // Em0010.Action

} // app
